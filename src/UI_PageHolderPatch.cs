/*
 * After the page holder's Start, the titles of its pages are switched from English to Korean. Only
 * the exact titles Regions, Items and Perks change; every other title is left as it is.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(UI_PageHolder))]
    class UI_PageHolderPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Start")]
        static void Start_Postfix(UI_PageHolder __instance)
        {
            InitializeTranslatedText(__instance);
        }

        static void InitializeTranslatedText(UI_PageHolder __instance)
        {
            // Walks every page in the holder's list; titles are rewritten on the page objects
            // themselves.
            foreach (UI_Page uiPage in __instance.pages)
            {
                switch (uiPage.title)
                {
                    case "Regions":
                        uiPage.title = "지역";
                        break;
                    case "Items":
                        uiPage.title = "아이템";
                        break;
                    case "Perks":
                        uiPage.title = "특전";
                        break;
                }
            }
        }
    }
}
