/*
 * Translates the large typed-out messages. The Start prefix widens the "High Score" text box. The
 * ShowText prefix rewrites the string argument: whole known words are swapped first, then fixed
 * phrases inside longer messages are replaced. Because the string is passed by ref, the rewritten
 * value is also what the original ShowText receives after the prefix has made its own call to the
 * typewriter.
 */
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(UT_TextScrawl))]
    class UT_TextScrawlPatch
    {
        [HarmonyPrefix]
        [HarmonyPatch("Start")]
        private static void Start_Prefix(UT_TextScrawl __instance)
        {
            // Both references are checked, so an instance without a typewriter or animator is left
            // alone.
            if (__instance.typewriter != null && __instance.typewriter.TextAnimator != null)
            {
                if (__instance.typewriter.TextAnimator.gameObject.name == "High Score")
                {
                    // Only the width is set, to 550; the height is read back and kept.
                    __instance.typewriter.TextAnimator.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(550, __instance.typewriter.TextAnimator.gameObject.GetComponent<RectTransform>().sizeDelta.y);
                }
            }
        }

        [HarmonyPrefix]
        [HarmonyPatch("ShowText")]
        private static void ShowText_Prefix(UT_TextScrawl __instance, ref string s)
        {
            // The value of the "typing" field is never read. The lookup only decides whether the
            // rest runs, which happens only when a private field with that name exists.
            FieldInfo fieldInfo = typeof(UT_TextScrawl).GetField("typing", BindingFlags.NonPublic | BindingFlags.Instance);
            if (fieldInfo != null)
            {
                // Each word has a case with and without a leading red color tag, because the tag
                // is part of the string being compared.
                switch (s)
                {
                    case "ASCEND":
                        s = "오르세요";
                        break;
                    case "<color=red>ASCEND":
                        s = "<color=red>오르세요";
                        break;
                    case "ESCAPE":
                        s = "탈출하세요";
                        break;
                    case "<color=red>ESCAPE":
                        s = "<color=red>탈출하세요";
                        break;

                    case "LEARN":
                        s = "훈련하세요";
                        break;
                    case "PLAY":
                        s = "노세요";
                        break;
                    case "HO HO HO":
                        s = "호 호 호";
                        break;

                    case "LADDER":
                        s = "사다리";
                        break;

                    case "FLEE":
                        s = "도망치세요";
                        break;
                    case "<color=red>FLEE":
                        s = "<color=red>도망치세요";
                        break;

                    case "ONLY SILOS":
                        s = "오직 저장고만";
                        break;
                    case "<color=red>ONLY SILOS":
                        s = "<color=red>오직 저장고만";
                        break;

                    case "ONLY PIPEWORKS":
                        s = "오직 배관실만";
                        break;
                    case "<color=red>ONLY PIPEWORKS":
                        s = "<color=red>오직 배관실만";
                        break;

                    case "ONLY HABITATION":
                        s = "오직 주거지만";
                        break;
                    case "<color=red>ONLY HABITATION":
                        s = "<color=red>오직 주거지만";
                        break;
                }
                // Order matters here. " METERS AT " is replaced before " METERS", and "ASCENDED "
                // is removed. For example, "ASCENDED 120 METERS AT 1.5M/S" becomes "120 미터를 초당
                // 1.5미터의 속도로 올랐습니다".
                s = s.Replace("BEST ASCENT - ", "최고의 등반 - ");
                s = s.Replace("BEST ASCENT LOST.", "최고의 등반에 실패했습니다.");
                s = s.Replace("ASCENDED ", "");
                s = s.Replace(" METERS AT ", " 미터를 초당 ");
                s = s.Replace("M/S", "미터의 속도로 올랐습니다");
                s = s.Replace(" METERS", " 미터 등반");
                s = s.Replace("Resumed Save.", "저장된 부분에서 다시 시작합니다.");

                // "No Lives Remaining." must go first because it contains " Lives Remaining.". For
                // example, "3 Lives Remaining." then becomes "3번 남았습니다.".
                s = s.Replace("No Lives Remaining.", "남은 목숨이 없습니다.");
                s = s.Replace(" Lives Remaining.", "번 남았습니다.");
                s = s.Replace("Life Lost.", "목숨을 잃었습니다.");

                s = s.Replace("Good Luck.", "행운을 빕니다.");

                // The translated string is passed through UI_TextHints.GetHintText. Any
                // disappearing text is then stopped, the string is shown on the typewriter, and
                // the instance's coroutines are stopped last.
                s = UI_TextHints.GetHintText(s);
                __instance.typewriter.StopDisappearingText();
                __instance.typewriter.ShowText(s);
                __instance.StopAllCoroutines();
            }
        }
    }
}
