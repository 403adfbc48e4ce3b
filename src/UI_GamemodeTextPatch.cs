/*
 * Translates the game-mode label: its "Mode:" prefix is switched to Korean, and mode names in its
 * TextMeshPro text are switched to Korean names. The prefix is changed before Awake runs, and the
 * text is translated both at Awake and after each Refresh. Both steps act on the same component,
 * read with GetComponent on each call.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(UI_GamemodeText))]
    class UI_GamemodeTextPatch
    {
        [HarmonyPrefix]
        [HarmonyPatch("Awake")]
        static void Awake_Prefix(UI_GamemodeText __instance)
        {
            // As a prefix, this runs before the original Awake body, so the append field is
            // already Korean by the time that body starts.
            TranslateAppend(__instance);
            InitializeTranslatedText(__instance.GetComponent<TMP_Text>());
        }

        [HarmonyPostfix]
        [HarmonyPatch("Refresh")]
        static void Refresh_Postfix(UI_GamemodeText __instance)
        {
            // The translation is rerun after every Refresh; a text already in Korean simply passes
            // through unchanged.
            InitializeTranslatedText(__instance.GetComponent<TMP_Text>());
        }

        static void TranslateAppend(UI_GamemodeText __instance)
        {
            // Only the exact value "Mode:" is changed; any other prefix is left as is.
            switch (__instance.append)
            {
                case "Mode:":
                    __instance.append = "모드:";
                    break;
            }
        }

        /// <summary>
        /// Requires a TMP_Text on the same GameObject, since the result of GetComponent is used
        /// without a null check.
        /// </summary>
        static void InitializeTranslatedText(TMP_Text text)
        {
            text.text = text.text.Replace("Campaign", "캠페인");
            text.text = text.text.Replace("Endless Substructure", "끝없는 하부 구조");
            text.text = text.text.Replace("Endless Underworks", "끝없는 지하 시설");
            text.text = text.text.Replace("Endless Silos", "끝없는 저장고");
            text.text = text.text.Replace("Endless Pipeworks", "끝없는 파이프 구역");
            text.text = text.text.Replace("Endless Habitation", "끝없는 거주 구역");
        }
    }
}
