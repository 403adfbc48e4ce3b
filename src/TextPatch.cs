/*
 * Declares a Harmony patch class for UnityEngine.UI Text with no patch methods.
 */
using HarmonyLib;
using UnityEngine.UI;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(Text))]
    class TextPatch
    {
    }
}
