/*
 * Harmony patches on App_SavePage: widen and unwrap the floppy label once the page wakes, replace
 * English parts of the save text after each UpdateSaveText call, and, before CheckIronKnuckle
 * runs, show a Korean notice when competitive mode is on. Private fields (diskCards, window and
 * OS_Window's os) are read by reflection, and each step is skipped when its field lookup returns
 * null.
 */
using HarmonyLib;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using static Message_Manager;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(App_SavePage))]
    class App_SavePagePatch
    {
        [HarmonyPostfix]
        [HarmonyPatch(nameof(App_SavePage.Awake))]
        private static void Awake_Postfix(App_SavePage __instance)
        {
            RectTransform rectTransform = __instance.floppyText.GetComponent<RectTransform>();
            // Only the width becomes 1700; the height set on the component is kept.
            rectTransform.sizeDelta = new Vector2(1700, rectTransform.sizeDelta.y);

            TextMeshProUGUI textMeshProUGUI = __instance.floppyText.GetComponent<TextMeshProUGUI>();
            // With wrapping off and overflow allowed, the longer Korean line stays on one line and
            // may draw past the rect rather than being cut.
            textMeshProUGUI.enableWordWrapping = false;
            textMeshProUGUI.overflowMode = TextOverflowModes.Overflow;
        }


        [HarmonyPostfix]
        [HarmonyPatch(nameof(App_SavePage.UpdateSaveText))]
        private static void UpdateSaveText_Postfix(App_SavePage __instance)
        {
            // These replacements run on whatever the original UpdateSaveText produced, so each
            // must match its English exactly; a string that is not found is left unchanged.
            __instance.floppyText.text = __instance.floppyText.text.Replace("NO BACKUP DATA FOUND", "백업 데이터가 발견되지 않음");
            __instance.floppyText.text = __instance.floppyText.text.Replace("<mspace=5>", "<mspace=11>");
            var diskCardsField = typeof(App_SavePage).GetField("diskCards", BindingFlags.NonPublic | BindingFlags.Instance);
            if (diskCardsField != null)
            {
                var diskCards = diskCardsField.GetValue(__instance) as List<App_SavePage_DiskCard>;
                for (int i = 0; i < diskCards.Count; i++)
                {
                    // Each disk card label gets the same treatment; the inserted size tag has no
                    // closing tag, so it applies to all text after it.
                    diskCards[i].text.text = diskCards[i].text.text.Replace("Capacity", "<size=10>용량");
                }
            }
            __instance.floppyText.text = __instance.floppyText.text.Replace("SAVES", "저장");
        }

        [HarmonyPrefix]
        [HarmonyPatch(nameof(App_SavePage.CheckIronKnuckle))]
        private static void CheckIronKnuckle_Prefix(App_SavePage __instance)
        {
            var windowField = typeof(App_SavePage).GetField("window", BindingFlags.NonPublic | BindingFlags.Instance);
            if (windowField != null)
            {
                // The prefix returns void, so the original CheckIronKnuckle still runs after it
                // whether or not a message is shown.
                OS_Window window = windowField.GetValue(__instance) as OS_Window;
                if (window == null)
                    return;
                if (SettingsManager.settings.g_competitive)
                {
                    // Dismissing the message calls the window's CloseApp, so the save page closes
                    // with the notice.
                    Message_Packet message_Packet = new Message_Packet()
                    {
                        type = "default",
                        closeText = "나가기",
                        closeFunction = window.CloseApp,
                        message = "현재 아이언 너클 모드로 플레이하고 있습니다. 저장 기능이 비활성화됩니다.",
                        screenPos = new Vector2(0f, 0f)
                    };

                    // The message manager is reached through the window's private os field; if
                    // that field or its value is missing, no message appears.
                    var osField = typeof(OS_Window).GetField("os", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (osField != null)
                    {
                        OS_Manager.OS_Manager os = osField.GetValue(window) as OS_Manager.OS_Manager;
                        if (os != null)
                        {
                            os.messageManager.CreateMessage(message_Packet);
                        }
                    }
                }
            }
        }
    }
}
