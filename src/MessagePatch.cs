/*
 * Harmony postfix on Message.Start that replaces one exact English confirmation prompt and its two
 * button labels with Korean text in a smaller rich-text size.
 */
using HarmonyLib;
using TMPro;
using UnityEngine;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(Message))]
    class MessagePatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        static void Start_Postfix(Message __instance)
        {
            // Only an exact, case-sensitive match is translated, so any other message passes
            // through unchanged.
            if (__instance.textObject.text == "This will erase all data on these disks. Proceed?")
            {
                __instance.textObject.text = "<size=10>이 작업은 이 디스크에 저장된 모든 데이터를 삭제합니다. 계속하시겠습니까?</size>";
                __instance.closeText.text = "<size=10>계속하기</size>";
                __instance.optionAText.text = "<size=10>닫기</size>";
            }
        }
    }
}
