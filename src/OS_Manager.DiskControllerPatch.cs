/*
 * Replaces the disk controller's DiskLoadSequence coroutine with a copy whose two on-screen
 * messages are in Korean. The prefix substitutes its own enumerator and skips the original. The
 * replacement reads and writes the controller's private loading flag and OS reference through
 * reflection. It blocks input while a loading dialog is open, then reports the disk on the
 * desktop. Only after both dialogs does it clear the flag and invoke the private
 * CreateDiskContents.
 */
using HarmonyLib;
using OS_Manager;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(DiskController), "DiskLoadSequence")]
    public class DiskLoadSequencePatch
    {
        /// <summary>
        /// Harmony runs this before the original; assigning __result hands the caller the new
        /// enumerator instead of the original's.
        /// </summary>
        static bool Prefix(DiskController __instance, ref IEnumerator __result)
        {
            __result = NewDiskLoadSequence(__instance);

            // Returning false skips the original method body entirely.
            return false;
        }

        /// <summary>
        /// As an iterator, nothing here runs until the caller first advances the enumerator, so the
        /// reflection lookups and the flag check happen when the coroutine starts, not when
        /// DiskLoadSequence is called.
        /// </summary>
        static IEnumerator NewDiskLoadSequence(DiskController __instance)
        {
            FieldInfo isLoadingDisksField = typeof(DiskController).GetField("isLoadingDisks", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo osField = typeof(DiskController).GetField("os", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo method = typeof(DiskController).GetMethod("CreateDiskContents", BindingFlags.Instance | BindingFlags.NonPublic);
            // The flag as it stands when this call starts; other calls read the field itself.
            bool isLoadingDisks = (bool)isLoadingDisksField.GetValue(__instance);
            OS_Manager.OS_Manager os = osField.GetValue(__instance) as OS_Manager.OS_Manager;

            {
                // If another load is in progress, this sequence ends immediately without showing
                // anything.
                if (isLoadingDisks)
                {
                    yield break;
                }
                // Set before the first yield so that a second sequence started during the
                // half-second wait sees the flag and exits.
                isLoadingDisksField.SetValue(__instance, true);
                os.SetInteractable(false);
                yield return new WaitForSeconds(0.5f);
                // Cleared only after the wait, so the flag stays true for the first half second of
                // the load.
                __instance.newDiskLoaded = false;
                Message_Manager.Message_Packet message_Packet = new Message_Manager.Message_Packet();
                message_Packet.type = "loading";
                message_Packet.closeText = "OK";
                message_Packet.message = "<size=10>새 디스크를 찾았습니다. 불러오는 중..</size>";
                message_Packet.screenPos = new Vector2(0f, 0f);
                message_Packet.data = new List<string>();
                message_Packet.data.Add("1");
                Message_Manager.Message message = os.messageManager.CreateMessage(message_Packet);
                OS_Manager.OS_Manager.soundPlayer.PlaySound("os:floppy-load");
                // Loops until the loading message is closed: a destroyed message compares equal to
                // null.
                while (message != null)
                {
                    yield return null;
                }
                os.SetInteractable(true);
                message_Packet = new Message_Manager.Message_Packet();
                message_Packet.type = "default";
                message_Packet.closeText = "OK";
                message_Packet.message = "<size=10>데스크톱에 디스크가 연결되었습니다.</size>";
                message_Packet.screenPos = new Vector2(0f, 0f);
                os.messageManager.CreateMessage(message_Packet);
                // The flag is cleared before CreateDiskContents runs, so a new load can begin
                // while the contents are being built.
                isLoadingDisksField.SetValue(__instance, false);
                // Invoked with no arguments through reflection because the method is private.
                method.Invoke(__instance, null);
            }

            yield break;
        }
    }
}
