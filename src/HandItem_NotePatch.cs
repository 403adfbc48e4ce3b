/*
 * When a hand-held note is initialized, the note's first data string is read and its displayed
 * text is replaced with a Korean version. The Korean text is chosen by checking the string for a
 * distinctive English fragment. The postfix writes to the private text field, which Harmony
 * injects by reference. Notes whose text matches none of the fragments keep their original text.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(HandItem_Note))]
    class HandItem_NotePatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Initialize")]
        static void Initialize_Postfix(ref TMP_Text ___text, ref Item ___item)
        {
            // Guards every step of the chain, so a note with no item, no data list or an empty
            // list keeps whatever text Initialize set.
            if (___item != null && ___item.data != null && ___item.data.Count > 0)
            {
                ___text.text = TranslateHandNoteText(___item.data[0]);
            }
        }

        /// <summary>
        /// Checks run top to bottom and the first fragment found wins, so a note containing two
        /// fragments gets the earlier translation. Matching uses string.Contains, which is ordinal
        /// and case-sensitive.
        /// </summary>
        static string TranslateHandNoteText(string text)
        {
            // Null or empty input returns an empty string rather than null, so the caller never
            // assigns null to the text.
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            if (text.Contains("Research Record [07/22/2015]"))
            {
                return "연구 기록 [07/22/2015]\n장 박사 - SB17-A\n\n여기 온 지.. 벌써 두 달째라고? 여긴 최악이다.. 항상 감시당하는 기분이 들고, 지치거든.\n\n이렇게 오래 머무르게 될 줄은 전혀 몰랐는데.. 벌써 네 명이 사라졌다.\n사이먼이 날 다시 복귀시킬 거라고 했다. 이 사다리가 날 절대 밖으로 내보내주지 않을까 봐 걱정되기 시작했거든.\n";
            }

            if (text.Contains("Research Record [05/11/2015]"))
            {
                return "연구 기록 [05/11/2015]\n장 박사 - SB17-A\n\n또 다른 드론을 위로 보냈는데, 신호가 끊긴 건 대략 1킬로미터쯤 올라갔을 때였다.\n축을 따라 움직이는 구조는 확실히 아니야. 하지만 그게 § 때문인지, 아니면... 글쎄, 뭔가 물체를 발견하기 전까진 알 수 없을 것 같다.\n\n누군가가 환풍구를 지켜보고 있어서 다행이야. 이 곳이 다음에 움직일 땐 우리가 어디로 가게 될 지 아무도 모를 테니까.\n";
            }

            if (text.Contains("If anyone is reading this"))
            {
                return "이걸 읽는 사람에게. 들어온 길이 보인다면, 당장 돌아가.\n\n   그렇지 않다면.. 유감이야. 이제 당신이 이곳에서 나갈 수 있을지 확신할 수 없어.\n\n난 이제 등반을 시도할 거야. 어디로 가는 지는 모르겠어. 아무도 모르지. 지난 12년 동안 이곳에 대한 악몽을 꿨어. 다시 돌아오고 싶지 않았거든.\n-바오";
            }

            if (text.Contains("sirens started going off"))
            {
                return "방금 사이렌이 울리기 시작했어\n\n     컴퓨터도 멈춰버렸고.. 대체 주거 지역에서 뭔 일이 일어난 거야?\n데릭, 이걸 본다면 난 보안실로 가고 있어. 심층 시설 모니터의 밀폐 상태에는 딱히 문제는 안 보여, 그래서 다른 사건일까봐 더 걱정돼\n\n  제발 청색과 자색 구역에서 있었던 일처럼 되진 않았으면 좋겠어";
            }

            // The two leading newlines are part of the fragment, so a "climber!" that does not
            // follow a blank line will not match.
            if (text.Contains("\n\nclimber!"))
            {
                return "등반가님!\n\n    잘 하고 있어요\n거기서 만나요\n       제가 다 보고 있어요\n\n   여긴 나쁜 곳이에요\n       난 여기 있어요\n  하늘이 찢어지고 우리의 바벨이 흔들렸어요\n흔들렸어요\n\n     흔들렸어요";
            }

            // The five leading spaces are part of the fragment, so "canon" elsewhere in a note
            // does not trigger this branch.
            if (text.Contains("     canon"))
            {
                return ".\n\n\n     캐넌\n\n\n     응";
            }

            if (text.Contains("it gives me what I think"))
            {
                return "<i>\n내 생각을 하게 해줘\n내가 원하는 것 같아\n\n이젠.. 생각하는 것도 힘들어. 난 들려.\n모두가 죽었어\n그게 모두를 훔쳤어\n\n52는.. 3주 동안, 거의 남은 기간 동안 나를 살려줬어\n이제 더 이상 정상적이게 느껴지지 않아\n네가 말하는 거잖아. 날 내버려 둬\n\n  내 손이 희미해지고 있어";
            }

            if (text.Contains("you came in here"))
            {
                return "<i>\n너는 여기 들어왔고\n  나를 볼 수 없었어\n      너를 만질 수 없어어\n  너는 페인트를 가져왔고\n     분필을 가져왔어\n   얼마나 오래되었는지는 모르겠지만\n  완전히 여기 있었어\n 곧 사라질 거야\n그녀는 너를 도울 수 없어\n      그녀는 너를 도울 수 없어\n\n도와줘";
            }

            if (text.Contains("I think it's over for me. Not much food left,"))
            {
                return "아무래도 난 끝인 것 같다. 식량이 바닥나고 있고, 이틀 전에 물도 다 떨어졌다. 머리가 띵하다.\n\n거주 구역 전역이 크리스마스 트리처럼 환하게 빛나고, 사이렌이 울리기 시작했다.\n내 라디오에선 2주 동안 대피 명령만을 반복하고 있다.\n\n누군가 이 쪽지를 발견한다면, 절대로 황색 구역에 들어가지 마라. 하역장에서 계속 비명 소리가 들리고 있어.\n\n곧 만나지, V.\n";
            }

            if (text.Contains("Remove as many €-0331"))
            {
                return ".\n\n   격리 조치가 시작되기 전에 가능한 한 많은 €-0331 유충을 제거하십시오.\n\n만약 이 일을 망치고 협정이 깨진다면 신의 가호가 있기를 비세요. 우리는 또 다른 거주 구역이 무너지는 것을 원하지 않습니다.\n\n지금은 아니에요. 이미 남은 게 너무 적으니까요..";
            }

            // The returned string keeps a carriage return after the second line, matching the
            // mixed line endings used here.
            if (text.Contains("Robert Brown - SB17-DP MAINT"))
            {
                return "검사 기록\n로버트 브라운 - SB17-DP MAINT\r\nSB17-DP 자판기: 작동 중\nSilo 65-72 팬: 작동 중\n저장고 크레인 A6: 붐 균열\n\n개인 노트: 여긴 점점 조용해지고... 외로워져. 거주 구역에 마지막으로 다녀온 지 한 달이 넘었어. 제스가 무사하길 바래. 블루 쪽은 상황이 완전히 엉망이라는 얘기를 들었거든. 제발... 그쪽에 안 있어서 다행이야.";
            }

            if (text.Contains("why is this box nailed to the floor"))
            {
                return ".\n    이 상자는 왜 바닥에 못으로 고정되어 있나요?\n                                                         -J";
            }

            if (text.Contains("What the hell is this place?"))
            {
                return "\n여기 대체 뭐 하는 데야?\n이거.. 살아있는 건가?";
            }

            // Unmatched text is returned unchanged, so untranslated notes still show their
            // English.
            return text;
        }
    }
}
