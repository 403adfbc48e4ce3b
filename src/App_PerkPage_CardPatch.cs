/*
 * Restyles perk cards. After the game's CheckCost and Initialize run, the postfixes wrap the cost,
 * title and tooltip text in size-10 rich-text tags, and the tooltip shows the perk description in
 * grey beneath its title.
 */
using HarmonyLib;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(App_PerkPage_Card))]
    class App_PerkPage_CardPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("CheckCost")]
        private static void CheckCost_Postfix(App_PerkPage_Card __instance)
        {
            // Wraps whatever text CheckCost left, so the tags are added again on each call.
            __instance.costText.text = "<size=10>" + __instance.costText.text + "</size>";
        }

        [HarmonyPostfix]
        [HarmonyPatch("Initialize")]
        private static void Initialize_Postfix(App_PerkPage_Card __instance, ref TMP_Text ___titleText, ref Tooltip ___tooltip, ref Perk ___perk)
        {
            InitializeTranslatedText(___titleText, ___tooltip, ___perk);
        }

        private static void InitializeTranslatedText(TMP_Text ___titleText, Tooltip ___tooltip, Perk ___perk)
        {
            Plugin.mls.LogInfo(___perk.name ?? "");
            ___titleText.text = "<size=10>" + ___perk.title + "</size>";
            ___tooltip.tip = "<size=10>" + ___perk.title + "\n<color=\"grey\">" + ___perk.description + "</color></size>";
        }
    }
}
