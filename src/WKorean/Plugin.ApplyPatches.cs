/*
 * Applies every Harmony patch class in this assembly, including the TextMeshProUGUI Awake postfix,
 * under one Harmony id, and logs either success or the caught exception.
 */
using WKorean.Patches;
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace WKorean
{
    public partial class Plugin : BaseUnityPlugin
    {
        /// <summary>
        /// The last step of Awake, once the assets are loaded and the log source exists.
        /// </summary>
        private void ApplyPatches()
        {
            mls.LogInfo("P-Space Backup 로딩.\nmod @modder");
            try
            {
                mls.LogInfo("게임 코드 에디팅 및 재사출 시작.");
                Harmony harmony = new Harmony("com.example.modder.WKorean");
                harmony.PatchAll();
                mls.LogInfo("게임 코드 업데이트 성공적으로 완료됨!");
            }
            catch (Exception e)
            {
                mls.LogError("코드 수정 과정에서 오류가 생겼습니다... 게임이 원상 복구됩니다.\n" + e);
            }

           

            // Logged whether or not patching succeeded, because the catch above handles the
            // exception and lets the method continue.
            mls.LogInfo("This mod now sees:\n\nWK Korean Version 1.7.0");
        }
    }
}
