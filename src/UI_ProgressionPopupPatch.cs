/*
 * After the progression popup updates its information, "Unlocked" anywhere in its text is replaced
 * with Korean.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(UI_ProgressionPopup))]
    class UI_ProgressionPopupPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("UpdateInformation")]
        static void UpdateInformation_Postfix(UI_ProgressionPopup __instance, ref Sprite i, ref string title, ref string desc)
        {
            // Only the popup's text is changed; the sprite, title and description arguments are
            // left untouched.
            __instance.text.text = __instance.text.text.Replace("Unlocked", "잠금 해제됨");
        }
    }
}
