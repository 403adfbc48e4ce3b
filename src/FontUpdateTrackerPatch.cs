/*
 * Before FontUpdateTracker tracks a UI Text, passes it to Plugin.TranslateText once, using the
 * static list to skip texts it has already seen.
 */
using HarmonyLib;
using System.Collections.Generic;
using UnityEngine.UI;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(FontUpdateTracker))]
    class FontUpdateTrackerPatch
    {
        static List<Text> cachedTexts = new List<Text>();

        [HarmonyPrefix]
        [HarmonyPatch("TrackText")]
        private static void TrackTextPrefix(Text t)
        {
            if (cachedTexts.Contains(t))
                return;
            cachedTexts.Add(t);
            Plugin.TranslateText(t);
        }
    }
}
