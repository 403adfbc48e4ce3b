/*
 * After the save-scan app's Start runs, nine slots of its sprite array are replaced with sprites
 * held in static fields on Plugin. Slots 4, 14 through 20 and 24 are replaced, and every other
 * slot keeps whatever the game assigned.
 */
using HarmonyLib;
using UnityEngine;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(App_SavePage_Scan))]
    class App_SavePage_ScanPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Start")]
        static void Start_Postfix(App_SavePage_Scan __instance)
        {
            // Each slot index is one less than the number in the Plugin field name, so slot 4
            // takes osSave05 and slot 24 takes osSave25; the array must hold at least 25 entries.
            __instance.sprites[4] = Plugin.osSave05;
            __instance.sprites[14] = Plugin.osSave15;
            __instance.sprites[15] = Plugin.osSave16;
            __instance.sprites[16] = Plugin.osSave17;
            __instance.sprites[17] = Plugin.osSave18;
            __instance.sprites[18] = Plugin.osSave19;
            __instance.sprites[19] = Plugin.osSave20;
            __instance.sprites[20] = Plugin.osSave21;
            __instance.sprites[24] = Plugin.osSave25;
        }
    }
}
