/*
 * Translates the labels in a stat text block after RefreshText, using a fixed chain of substring
 * replacements on its private TMP_Text field. Numbers and any text not listed are left as they
 * are. The order of the chain matters because some English labels contain others.
 */
using HarmonyLib;
using System.Reflection;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(UT_StatText))]
    class UT_StatTextPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("RefreshText")]
        private static void RefreshText_Postfix(UT_StatText __instance)
        {
            TranslateText(__instance);
        }

        private static void TranslateText(UT_StatText __instance)
        {
            FieldInfo textField = typeof(UT_StatText).GetField("text", BindingFlags.NonPublic | BindingFlags.Instance);
            if(textField != null)
            {
                TMP_Text text = textField.GetValue(__instance) as TMP_Text;
                // Longer labels go before shorter ones they contain. "Best Score:" must be
                // replaced before the plain "Score:" replacement further down, or it would become
                // "Best 점수:".
                text.text = text.text.Replace("Best Score:", "최고 점수:");
                text.text = text.text.Replace("Average Speed:", "평균 속도:");
                text.text = text.text.Replace("Distance Climbed:", "등반한 거리:");
                text.text = text.text.Replace("Average Travel Speed:", "평균 이동 속도:");
                text.text = text.text.Replace("Run Time:", "게임 시간:");
                text.text = text.text.Replace("Score:", "점수:");
                text.text = text.text.Replace("Highest Ascent:", "최고 고도:");
                text.text = text.text.Replace("Best Distance:", "최고 거리:");
                // The unit is replaced together with its leading space, so "120 Meters" becomes
                // "120미터".
                text.text = text.text.Replace(" Meters", "미터");
                text.text = text.text.Replace("Best Time:", "최고 시간 기록:");
                text.text = text.text.Replace("Average Ascent Rate:", "평균 등반 속도:");
                text.text = text.text.Replace("Runs:", "플레이한 횟수:");
                text.text = text.text.Replace("Deaths:", "사망한 횟수:");
                text.text = text.text.Replace("Wins:", "승리한 횟수:");
                text.text = text.text.Replace("Total Climbed:", "지금까지 등반한 거리:");
                text.text = text.text.Replace("Total Playtime:", "플레이 시간:");
                // These single-letter units are matched case-sensitively, so lowercase endings
                // such as "Placed:" or "Used:" are not touched. For example, "1D:" becomes "1일:".
                text.text = text.text.Replace("D:", "일:");
                text.text = text.text.Replace("H:", "시:");
                text.text = text.text.Replace("M:", "분:");
                text.text = text.text.Replace("S:", "초:");
                text.text = text.text.Replace("Total Items Used:", "사용한 아이템의 수:");
                text.text = text.text.Replace("Rebar Thrown:", "투척한 철근의 수:");
                text.text = text.text.Replace("Pitons Placed:", "설치한 피톤의 수:");
                text.text = text.text.Replace("Rope Placed:", "설치한 로프의 수:");
                text.text = text.text.Replace("Food Eaten:", "섭취한 음식의 수:");
                text.text = text.text.Replace("Pills Taken:", "사용한 약의 수:");
                text.text = text.text.Replace("Injectors Used:", "사용한 주사기의 수:");
                text.text = text.text.Replace("Explosives Detonated:", "폭발물을 터뜨린 횟수:");
                text.text = text.text.Replace("Flares Shot:", "격발한 플레어의 수:");
                text.text = text.text.Replace("Eyes Squished:", "짓누른 눈알의 수:");
                text.text = text.text.Replace("Crimes Committed:", "저지른 범죄의 횟수:");
                text.text = text.text.Replace("Roaches Crushed:", "짓밟은 바퀴벌레의 수:");
                text.text = text.text.Replace("Current Roaches Stored:", "현재 저축된 바퀴벌레의 수:");
                text.text = text.text.Replace("Lifetime Roaches Stored:", "지금까지 저축한 바퀴벌레의 수:");
            }
        }
    }
}
