/*
 * Before every TextMeshProUGUI runs Awake, swaps its font asset for one held on Plugin, chosen by
 * the name of its current font.
 */
using HarmonyLib;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace WKorean.Patches
{
    [HarmonyPatch]
    class FontLoader
    {
        [HarmonyPrefix]
        [HarmonyPatch(typeof(TextMeshProUGUI), "Awake")]
        private static void PatchTextAwake(TextMeshProUGUI __instance)
        {
            // Components with no font assigned are left alone, which also avoids reading name from
            // null.
            if (__instance.font == null)
                return;
            string fontName = __instance.font.name;
            switch (fontName)
            {
                case "Oswald-VariableFont_wght SDF":
                    __instance.font = Plugin.generalTMPFont;
                    break;
                case "monoclefixed":
                    __instance.font = Plugin.galmuri9TMPFont;
                    break;
                case "m3x6":
                    __instance.font = Plugin.galmuri7TMPFont;
                    break;
                case "ChicagoFLF":
                    __instance.font = Plugin.dunggeunmoTMPFont;
                    break;
                default:
                    // Any font name outside the four cases falls through to this default, so every
                    // component that has a font gets a Plugin font.
                    __instance.font = Plugin.generalPixelTMPFont;
                    break;
            }
        }


        private static void DisableFont(TMP_FontAsset font)
        {
            font.characterLookupTable.Clear();
            font.atlasPopulationMode = AtlasPopulationMode.Static;
        }
    }
}
