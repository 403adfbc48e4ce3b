/*
 * After CL_LocalizationManager.Awake, replaces the static current localization with one
 * deserialized by Newtonsoft.Json from Plugin.koreanSubtitle's text.
 */
using HarmonyLib;
using Newtonsoft.Json;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(CL_LocalizationManager))]
    internal class CL_LocalizationManagerPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch(nameof(CL_LocalizationManager.Awake))]
        static void Awake_Postfix(CL_LocalizationManager __instance)
        {
            CL_LocalizationManager.currentLocalization = JsonConvert.DeserializeObject<CL_LocalizationManager.Localization>(Plugin.koreanSubtitle.text);
        }
    }
}
