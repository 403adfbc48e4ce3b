/*
 * Translates TextMeshPro UI labels into Korean as each TextMeshProUGUI component wakes. A Harmony
 * postfix on Awake passes the component to Translate inside a try/catch, so a failure is logged
 * through the plugin's shared log source and does not escape into the game's Awake. Translate
 * makes three passes over the same text property. An exact-match switch swaps whole labels, a
 * chain of Replace calls rewrites English fragments inside longer strings such as stat lines, and
 * a set of Contains checks replaces whole paragraphs. Each pass reads the text the previous one
 * left behind, so the order of the passes and of the Replace calls matters.
 */
using TMPro;
using UnityEngine;
using HarmonyLib;
using System;

namespace WKorean.Patches
{
    /// <summary>
    /// Harmony finds this class by its attribute when PatchAll runs. The class-level target type
    /// combines with the method-level name below to select TextMeshProUGUI.Awake.
    /// </summary>
    [HarmonyPatch(typeof(TextMeshProUGUI))]
    class TextMeshProUGUIPatch
    {

        /// <summary>
        /// Runs after the component's own Awake has finished, so the text set up in the scene or
        /// prefab is already there when it is read. Harmony fills __instance by that exact
        /// parameter name, so renaming it breaks the injection. Only Awake is patched in this
        /// class, so text assigned to the component later does not pass through Translate here.
        /// </summary>
        [HarmonyPostfix]
        [HarmonyPatch("Awake")]
        static void Awake_Postfix(TextMeshProUGUI __instance)
        {
            // Any exception from Translate, including one from the Replace chain or the rich-text
            // assignments, is caught here so it does not propagate out of the patched Awake.
            try
            {
                Translate(__instance);
            }
            catch (Exception e)
            {
                // The exception text is appended after a newline, so the full stack trace appears
                // in the log under the Korean error heading.
                Plugin.mls.LogError("TMP 텍스트를 번역하는 과정에서 오류가 발생했습니다!\n" + e.ToString());
            }
        }
        /// <summary>
        /// Reads and writes __instance.text repeatedly instead of building the result in a local,
        /// so each step sees the output of the step before it. A string that matches nothing in any
        /// pass keeps its original content.
        /// </summary>
        static void Translate(TextMeshProUGUI __instance)
        {
            // Matching is exact and case-sensitive. The whole label must equal a case string,
            // including letter case and any trailing whitespace, which is why upper-case and
            // mixed-case spellings of the same word each have their own case. A label with extra
            // text, such as a number after it, falls through untouched to the fragment pass below.
            switch (__instance.text) //게임에 번역본을 추가하는 코드. 수정하지 마세요!
            {
                // ------------------ WK 1.6 -----------------------------
                case "PLAY":
                    __instance.text = "플레이";
                    break;
                case "Play":
                    __instance.text = "플레이";
                    break;
                case "LOGBOOK":
                    __instance.text = "로그북";
                    break;
                case "RESUME":
                    __instance.text = "계속하기";
                    break;

                case "RESTART":
                    __instance.text = "재시작";
                    break;
                case "Restart":
                    __instance.text = "재시작";
                    break;

                case "Main Menu":
                    __instance.text = "메인 메뉴";
                    break;

                case "Session":
                    __instance.text = "세션";
                    break;
                case "Details":
                    __instance.text = "세부 사항";
                    break;
                case "END RUN":
                    __instance.text = "게임 나가기";
                    break;
                case "SETTINGS":
                    __instance.text = "설정";
                    break;
                case "QUIT":
                    __instance.text = "종료";
                    break;

                case "Report Bug":
                    __instance.text = "버그 신고하기";
                    break;
                case "Report":
                    __instance.text = "신고하기";
                    break;
                case "Cancel":
                    __instance.text = "취소";
                    break;
                case "Exit":
                    __instance.text = "나가기";
                    break;
                case "ARE YOU SURE?":
                    __instance.text = "확실한가요?";
                    break;

                case "LOADING":
                    __instance.text = "불러오는 중";
                    break;
                case "CLOSE":
                    __instance.text = "닫기";
                    break;



                //<-----------옵션메뉴------------>

                case "Options":
                    __instance.text = "옵션";
                    break;
                case "Video/Audio":
                    __instance.text = "비디오/오디오";
                    break;
                case "VIDEO/AUDIO":
                    __instance.text = "비디오/오디오";
                    break;


                //<-----옵션탭1(비디오)------>

                case "Video":
                    __instance.text = "비디오";
                    break;
                case "Fullscreen":
                    __instance.text = "전체 화면";
                    break;
                case "Screen Resolution":
                    __instance.text = "화면 해상도";
                    break;
                case "Unlock Framerate":
                    __instance.text = "프레임 제한 해제";
                    break;
                case "V-Sync":
                    __instance.text = "수직 동기화";
                    break;
                case "Brightness":
                    __instance.text = "밝기";
                    break;
                case "Field of View":
                    __instance.text = "시야각";
                    break;
                case "Graphics":
                    __instance.text = "그래픽";
                    break;
                case "Dither Effect":
                    __instance.text = "디더링 효과";
                    break;
                case "CRT Effect":
                    __instance.text = "CRT 효과";
                    break;
                case "Vertex Jitter":
                    __instance.text = "정점 떨림";
                    break;
                case "Low Quality Weather":
                    __instance.text = "날씨 픔질 저하";
                    break;
                case "Effect Quality":
                    __instance.text = "효과 품질";
                    break;
                case "Cloud Quality":
                    __instance.text = "구름 품질";
                    break;

                //<----오디오---->

                case "Audio":
                    __instance.text = "오디오";
                    break;
                case "Master Volume":
                    __instance.text = "주 음량";
                    break;
                case "Music Volume":
                    __instance.text = "음악 음량";
                    break;
                case "Announcer Volume":
                    __instance.text = "아나운서 음량";
                    break;
                case "Announcer Subtitles":
                    __instance.text = "아나운서 자막";
                    break;
                case "Subtitle Background":
                    __instance.text = "자막 배경";
                    break;


                //<-----컨트롤 탭------>

                case "Controls":
                    __instance.text = "조작";
                    break;
                case "Camera Controls":
                    __instance.text = "카메라 설정";
                    break;
                case "Invert Y Axis":
                    __instance.text = "Y축 반전";
                    break;
                // The source label carries a trailing newline, so only that exact string matches.
                // The Korean replacement drops the newline.
                case "Look Sensitivity\n":
                    __instance.text = "마우스 감도";
                    break;
                case "Controller Acceleration":
                    __instance.text = "컨트롤러 가속";
                    break;

                case "Gameplay Toggles":
                    __instance.text = "게임플레이 설정";
                    break;
                case "Toggle Inventory":
                    __instance.text = "인벤토리 전환";
                    break;
                case "Toggle Crouch":
                    __instance.text = "웅크리기 전환";
                    break;
                case "Toggle Sprint":
                    __instance.text = "달리기 전환";
                    break;
                case "Always Sprint":
                    __instance.text = "항상 달리기";
                    break;
                case "Inverse Rope Swing":
                    __instance.text = "로프 스윙 반전";
                    break;
                case "Directional Swing":
                    __instance.text = "방향성 스윙";
                    break;

                case "Keyboard & Mouse Binds":
                    __instance.text = "키보드 및 마우스";
                    break;
                case "Controller Binds":
                    __instance.text = "컨트롤러";
                    break;

                //<-----접근성 탭------>
                case "Accessibility":
                    __instance.text = "접근성";
                    break;
                case "ACCESSIBILITY":
                    __instance.text = "접근성";
                    break;
                case "Interface":
                    __instance.text = "인터페이스";
                    break;
                case "UI Scale":
                    __instance.text = "UI 크기";
                    break;
                case "Crosshair Scale":
                    __instance.text = "조준점 크기";
                    break;
                case "Hand Icon Scale":
                    __instance.text = "손 아이콘 크기";
                    break;

                case "Visuals":
                    __instance.text = "시각";
                    break;
                case "High Handhold Visibility":
                    __instance.text = "높은 손잡이 가시성";
                    break;
                case "Shimmer Handholds":
                    __instance.text = "반짝이는 손잡이";
                    break;
                case "High Item Visibility":
                    __instance.text = "높은 아이템 가시성";
                    break;
                case "Disable Sprint FOV Change":
                    __instance.text = "달리기 시야각 변경 비활성화";
                    break;

                case "Show Timer":
                    __instance.text = "타이머 표시";
                    break;
                case "Show Run Info":
                    __instance.text = "게임 정보 표시";
                    break;

                case "Other":
                    __instance.text = "기타";
                    break;
                case "Erase Save":
                    __instance.text = "저장 초기화";
                    break;
                case "Save And Close":
                    __instance.text = "저장하고 닫기";
                    break;

                //<-------메인--------->

                case "Training Sector":
                    __instance.text = "훈련 구역";
                    break;

                case "Tutorial":
                    __instance.text = "튜토리얼";
                    break;

                case "CAMPAIGN":
                    __instance.text = "캠페인";
                    break;
                case "Campaign":
                    __instance.text = "캠페인";
                    break;
                case "Onscreen Timer":
                    __instance.text = "화면 타이머";
                    break;
                case "Iron Knuckle":
                    __instance.text = "아이언 너클";
                    break;
                case "Hard Mode":
                    __instance.text = "하드 모드";
                    break;

                //<------무한---------------->

                case "MAIN":
                    __instance.text = "메인";
                    break;
                case "ENDLESS":
                    __instance.text = "무한";
                    break;

                //<-------도전--------------->
                case "CHALLENGE":
                    __instance.text = "챌린지";
                    break;

                case "Endless Substructure":
                    __instance.text = "끝없는 하부 구조";
                    break;
                case "Endless Superstructure":
                    __instance.text = "끝없는 상부 구조";
                    break;
                case "Endless Underworks":
                    __instance.text = "끝없는 지하 시설";
                    break;
                case "Endless Silos":
                    __instance.text = "끝없는 저장고";
                    break;
                case "Endless Pipeworks":
                    __instance.text = "끝없는 배관 구역";
                    break;
                case "Endless Habitation":
                    __instance.text = "끝없는 거주 구역";
                    break;
                case "Endless Abyss":
                    __instance.text = "끝없는 심연";
                    break;

                //<------도전현황! 목표------------------>
                case "Reach The Nest":
                    __instance.text = "둥지에 도달하세요";
                    break;
                case "COMING SOON":
                    __instance.text = "출시 예정";
                    break;
                case "BEAT THE CAMPAIGN":
                    __instance.text = "캠페인을 완료하세요";
                    break;
                case "Advanced Course":
                    __instance.text = "고급 과정";
                    break;
                case "Fractured Territory":
                    __instance.text = "분열된 영토";
                    break;
                case "Roach Run":
                    __instance.text = "바퀴 런";
                    break;
                case "Comms Array":
                    __instance.text = "통신 배열";
                    break;
                case "Shuttered Rift":
                    __instance.text = "폐쇄된 균열";
                    break;


                //<--------패치 2(1.2)--------->
                case "CONTINUE: SILOS":
                    __instance.text = "계속하기: 저장고";
                    break;
                case "CONTINUE: PIPEWORKS":
                    __instance.text = "계속하기: 배관 구역";
                    break;
                case "CONTINUE: HABITATION":
                    __instance.text = "계속하기: 거주 구역";
                    break;

                //<----런을 시작하기 전------>
                case "NEW RUN":
                    __instance.text = "새로운 게임";
                    break;
                case "STATS":
                    __instance.text = "통계";
                    break;
                case "Stats":
                    __instance.text = "통계";
                    break;

                //<----패치 3(1.3)--------->
                case "Unlocks":
                    __instance.text = "완료 목록";
                    break;
                // Only the exact text "BEST STATS" lands here; the variant with trailing spaces
                // has its own case further down.
                case "BEST STATS":
                    __instance.text = "최고 기록";
                    break;


                //<-----패치 5(1.5)------------>
                case "Leaderboard - Friends":
                    __instance.text = "리더보드 - 친구";
                    break;
                case "Best Score":
                    __instance.text = "최고 점수";
                    break;
                // Matches only the bare word. A score line with a value attached, like "Score:
                // 1500", misses this case and is rewritten by the fragment pass below instead.
                case "Score":
                    __instance.text = "점수";
                    break;
                case "Global Stats":
                    __instance.text = "전체 통계";
                    break;
                case "Other Stats":
                    __instance.text = "기타 통계";
                    break;

                //<-----------무한 모드 나가기----------->
                case "WARNING: EXPERIMENTAL":
                    __instance.text = "경고: 실험적";
                    break;
                case "Experimental Perks":
                    __instance.text = "실험적 특전";
                    break;

                //<-------------업그레이드 메뉴화면----------->
                case "Perks & Upgrades":
                    __instance.text = "특전 및 업그레이드";
                    break;
                case "Biological Backup":
                    __instance.text = "생체 백업";
                    break;
                case "PURCHASE SELECTED":
                    __instance.text = "선택된 항목 구매";
                    break;
                case "Refresh":
                    __instance.text = "새로고침";
                    break;
                case "BACK":
                    __instance.text = "뒤로";
                    break;
                //<--------------훈련장----->
                case "EXIT TRAINING AREA":
                    __instance.text = "훈련 구역 떠나기";
                    break;

                //<--------------------목표 UI---------------->
                case "SESSION STATS":
                    __instance.text = "세션 통계";
                    break;
                // Differs from the "BEST STATS" case only by two trailing spaces, so the two are
                // distinct labels. The replacement keeps the same two trailing spaces.
                case "BEST STATS  ":
                    __instance.text = "최고 기록  ";
                    break;
                // Upper-case counterpart of "Session" earlier; both need a case because the switch
                // compares letter case.
                case "SESSION":
                    __instance.text = "세션";
                    break;
                case "GAMEMODE":
                    __instance.text = "게임모드";
                    break;
                case "LIFETIME":
                    __instance.text = "전부";
                    break;

            }

            //<-----윗줄이 하나씩 하나씩 번역할 때마다, 아랫줄은 모든 게임을 동시에 번역합니다.--->
            __instance.text = __instance.text.Replace("Score: ", "점수: ");
            // This is the fragment pass, which begins with the "Score: " line just above. Each
            // Replace is ordinal and case-sensitive and swaps every occurrence in the string, so
            // labels with numbers attached are handled here. For example, "Death Height: 120
            // Meters" becomes "사망 고도: 120미터". Switch results also pass through these lines, but
            // they contain none of these English fragments, so they come out unchanged.
            __instance.text = __instance.text.Replace("Run Playtime: ", "게임 시간: ");
            __instance.text = __instance.text.Replace("Death Height: ", "사망 고도: ");
            // Must run before the "Ascent: " replacement. Here "Highest Ascent: 300" becomes "최고
            // 고도: 300". Running the shorter pattern first would leave "Highest 등반 고도: 300", and
            // this line would no longer match.
            __instance.text = __instance.text.Replace("Highest Ascent:", "최고 고도:");
            // Likewise must precede "Ascent Rate: ", which would otherwise turn "Average Ascent
            // Rate: 2" into "Average 등반 속도: 2".
            __instance.text = __instance.text.Replace("Average Ascent Rate:", "평균 등반 속도:");
            // Does not touch "Ascent Rate: " on the next line, because there the word is followed
            // by a space, not a colon.
            __instance.text = __instance.text.Replace("Ascent: ", "등반 고도: ");
            __instance.text = __instance.text.Replace("Ascent Rate: ", "등반 속도: ");
            __instance.text = __instance.text.Replace("Roaches Banked: ", "저축한 바퀴벌레의 수: ");
            __instance.text = __instance.text.Replace("Best Time: ", "최고 시간 기록: ");
            __instance.text = __instance.text.Replace("Total Climbed:", "지금까지 등반한 거리:");
            // Placed before the bare "Deaths:" pattern, which also matches inside this longer one.
            // In the reverse order, "Total Deaths: 7" would become "Total 사망한 횟수: 7".
            __instance.text = __instance.text.Replace("Total Deaths: ", "지금까지 사망한 횟수: ");
            __instance.text = __instance.text.Replace("Deaths:", "사망한 횟수:");
            // The leading space is consumed, so the unit attaches directly to the number: "45
            // Meters" becomes "45미터".
            __instance.text = __instance.text.Replace(" Meters", "미터");

            //<-------수정하지 말 것--------->

            if (__instance.text.Contains("No disks detected!"))
            {
                // A Contains match replaces the whole string with a fixed two-line message,
                // whatever else surrounded the matched sentence. The size tag is TextMeshPro rich
                // text that sets the font size for the enclosed text.
                __instance.text = "<size=16>디스크가 감지되지 않았습니다!\n계속하려면 디스크를 넣으세요.</size>";
                // Negative line spacing pulls the two lines of the message closer together.
                __instance.lineSpacing = -5;
            }
            // As with the other paragraph checks, a match discards the original text entirely and
            // substitutes a complete Korean paragraph. These checks are independent ifs, not
            // else-ifs. Once a paragraph is replaced, though, its Korean text contains none of the
            // later English triggers, so at most one of them fires per label.
            if (__instance.text.Contains("Hitting 'Report' will collect session info into a folder on your computer."))
            {
                __instance.text = "'신고'를 클릭하면 세션 정보가 컴퓨터의 폴더에 수집됩니다.\n\n보고서 폴더에 있는 파일을 support@dreadxp.com으로 보내시거나, 커뮤니티 Discord의 White Knuckle 버그 제보 채널에 새로운 주제를 올려주세요.\n\n발생한 문제에 대한 설명을 꼭 포함해주세요!";
            }
            // The replacement discards the whole confirmation text and restates the question
            // itself ahead of the warning.
            if (__instance.text.Contains("YOUR RUN WILL END."))
            {
                // The color tag is opened and not closed, so TextMeshPro renders red from the tag
                // to the end of the string.
                __instance.text = "확실한가요? <color=red>게임이 저장되지 않을 것입니다.";
            }
            // Each of these prompts is matched on its first sentence only. The Korean text
            // supplies every following line, separated by newlines.
            if (__instance.text.Contains("To receive biological enhancement:"))
            {
                __instance.text = "생물학적 강화를 시행합니다.\n레버를 당기세요.\n왼손을 움직이지 마세요.\n움찔하지 마세요.";
            }
            if (__instance.text.Contains("To backup neural processes to P-Space"))
            {
                __instance.text = "신경 과정을 P-공간으로 백업합니다.\n화면을 바라보세요.\n비명을 지르지 마세요.\n보이는 것을 무시하세요.";
            }
            if (__instance.text.Contains("P-SPACE BACKUP COMPLETE."))
            {
                // Here the closing color tag ends the red section before the last sentence, which
                // renders in the component's normal color.
                __instance.text = "<color=red>P-공간 백업이 완료되었습니다.\n부작용을 느끼신 경우, 가까운 하부 구조 기관에 보고하여 모니터링을 받으세요.</color>\n\n이 방에 있을 때 저장하고 나갈 수 있습니다";
            }
        }
    }
}
