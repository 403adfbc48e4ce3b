/*
 * After Tooltip_Manager starts, sets the tooltip text margins to 1 on the left, right and bottom
 * and 0 on top.
 */
using HarmonyLib;
using TMPro;
using UnityEngine;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(Tooltip_Manager))]
    class Tooltip_ManagerPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Start")]
        private static void Start_Postfix(Tooltip_Manager __instance)
        {
            __instance.tipText.margin = new Vector4(1, 0, 1, 1);
        }
    }
}
