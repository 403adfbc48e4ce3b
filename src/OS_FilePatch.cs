/*
 * Translates fixed desktop file names around OS_File.Initialize. The prefix rewrites two names
 * before Initialize uses them, and the postfix handles the untitled disk afterwards.
 */
using HarmonyLib;
using TMPro;
using UnityEngine;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(OS_File))]
    [HarmonyPatch("Initialize")]
    class OS_FilePatch
    {
        [HarmonyPrefix]
        private static void Initialize_Prefix(OS_File __instance)
        {
            // Rich text is turned on so the size tags placed in itemName take effect in the name
            // label.
            __instance.nameText.textComponent.supportRichText = true;
            if (__instance.itemName == "Biological Backup")
            {
                __instance.itemName = "<size=10>생체 백업</size>";
            }
            else if (__instance.itemName == "Perks & Upgrades")
            {
                __instance.itemName = "<size=10>특전 및 업그레이드</size>";
            }
        }

        [HarmonyPostfix]
        private static void Initialize_Postfix(OS_File __instance, OS_Filesystem.FileInfo info, OS_Folder folder, OS_Manager.OS_Manager osMan)
        {
            // Handled after Initialize, so both itemName and the label text shown to the player
            // are set directly.
            if (__instance.itemName == "Untitled Disk")
            {
                __instance.itemName = "이름없는 디스크";
                __instance.nameText.text = "<size=10>이름없는 디스크</size>";
            }
        }
    }
}
