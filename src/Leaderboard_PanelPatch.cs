/*
 * After the leaderboard panel refreshes, every occurrence of "Score" and "Time" in its score-type
 * label is replaced with Korean, and the rest of the label is kept.
 */
using HarmonyLib;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(Leaderboard_Panel))]
    class Leaderboard_PanelPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Refresh")]
        private static void Refresh_Postfix(Leaderboard_Panel __instance)
        {
            __instance.scoreTypeText.text = __instance.scoreTypeText.text.Replace("Score", "점수");
            __instance.scoreTypeText.text = __instance.scoreTypeText.text.Replace("Time", "시간");
        }
    }
}
