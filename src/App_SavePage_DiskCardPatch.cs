/*
 * Harmony postfix on the disk card's Initialize that relabels the card in Korean: the default disk
 * name is swapped for a Korean one, and the label is rebuilt from the name and capacity.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(App_SavePage_DiskCard))]
    class App_SavePage_DiskCardPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Initialize")]
        static void Initialize_Postfix(App_SavePage_DiskCard __instance, ref string diskName, ref int capacity)
        {
            if (diskName == "Untitled Disk")
            {
                diskName = "이름없는 디스크";
            }
            // Overwrites the label Initialize produced; for example, capacity 3 yields a second
            // line reading "Capacity: 3x" beneath the name.
            __instance.text.text = string.Format("<size=10>{0}\nCapacity: {1}x", diskName, capacity);
        }
    }
}
