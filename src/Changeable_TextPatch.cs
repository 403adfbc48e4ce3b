/*
 * After each Changeable_Text starts, reads its private inputField by reflection. When that field
 * holds one of two English disk labels, the label is replaced with a Korean one wrapped in a
 * size-8 rich-text tag.
 */
using HarmonyLib;
using TMPro;
using UnityEngine.UI;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(Changeable_Text))]
    class Changeable_TextPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Start")]
        private static void StartPostfix(Changeable_Text __instance)
        {
            TranslateText(__instance);
        }

        private static void TranslateText(Changeable_Text __instance)
        {
            var type = __instance.GetType();
            var inputFieldField = type.GetField("inputField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (inputFieldField == null)
                return;
            InputField inputField = inputFieldField.GetValue(__instance) as InputField;
            if (inputField != null)
            {
                switch (inputField.text)
                {
                    case "Perks & Upgrades":
                        {
                            // A characterLimit of 0 removes the limit, so the tagged string is not
                            // cut. Rich text is enabled so the size tag is rendered instead of
                            // shown literally. Both the field text and its text component are set.
                            inputField.characterLimit = 0;
                            inputField.textComponent.supportRichText = true;
                            inputField.text = "<size=8>특전 및 업그레이드</size>";
                            inputField.textComponent.text = "<size=8>특전 및 업그레이드</size>";
                        }
                        break;

                    case "Biological Backup":
                        {
                            inputField.characterLimit = 0;
                            inputField.textComponent.supportRichText = true;
                            inputField.text = "<size=8>생체 백업</size>";
                            inputField.textComponent.text = "<size=8>생체 백업</size>";

                        }
                        break;
                }


            }
        }
    }
}
