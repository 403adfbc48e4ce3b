/*
 * Renames game-mode buttons after they initialize. The whole title is checked against six English
 * mode names and replaced with the matching Korean name.
 */
using HarmonyLib;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(UI_Gamemode_Button))]
    class UI_Gamemode_ButtonPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Initialize")]
        private static void Initialize_Postfix(UI_Gamemode_Button __instance)
        {
            InitializeTranslatedText(__instance.title);
        }

        /// <summary>
        /// Each case matches the whole title, so the Replace swaps the entire text. A title with
        /// extra characters, a mode not listed here, or a title already in Korean matches nothing
        /// and keeps its current text.
        /// </summary>
        private static void InitializeTranslatedText(TMP_Text text)
        {
            switch (text.text)
            {
                case "Campaign":
                    text.text = text.text.Replace("Campaign", "캠페인");
                    break;
                case "Endless Substructure":
                    text.text = text.text.Replace("Endless Substructure", "끝없는 하부 구조");
                    break;
                case "Endless Underworks":
                    text.text = text.text.Replace("Endless Underworks", "끝없는 지하 시설");
                    break;
                case "Endless Silos":
                    text.text = text.text.Replace("Endless Silos", "끝없는 저장고");
                    break;
                case "Endless Pipeworks":
                    text.text = text.text.Replace("Endless Pipeworks", "끝없는 파이프 구역");
                    break;
                case "Endless Habitation":
                    text.text = text.text.Replace("Endless Habitation", "끝없는 거주 구역");
                    break;
            }
        }
    }
}
