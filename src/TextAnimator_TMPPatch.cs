/*
 * After TextAnimator_TMP sets its text from source, replaces known English strings with Korean
 * ones. Translate compares textFull against a fixed set of exact strings. On a match it writes the
 * Korean string to both the TMP component and textFull. Any exception is caught and logged through
 * Plugin.mls, so it does not escape into the game's call.
 */
using Febucci.UI;
using HarmonyLib;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(TextAnimator_TMP))]
    class TextAnimator_TMPPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("SetTextToSource")]
        private static void SetTextToSource_Postfix(TextAnimator_TMP __instance)
        {
            // As a postfix, this runs after the original SetTextToSource has finished; only the
            // translation step is inside the try.
            try
            {
                Translate(__instance);
            }
            catch (System.Exception e)
            {
                Plugin.mls.LogError("TMP 애니메이터를 번역하는 과정에서 오류가 발생했습니다!\n" + e);
            }
        }

        private static void Translate(TextAnimator_TMP __instance)
        {
            // Without a TMP component nothing changes, even when textFull matches.
            if (__instance.TMProComponent != null)
            {
                // The == comparison is exact and case-sensitive, so "Continue" or a string with
                // extra spaces would not match and keeps its English text.
                if (__instance.textFull == "PREPARE NEW BACKUP")
                {
                    __instance.TMProComponent.text = "새로운 백업을 준비하세요";
                    // textFull is updated along with the visible text. On a later call it already
                    // holds Korean, matches no branch, and is left as it is.
                    __instance.textFull = "새로운 백업을 준비하세요";
                }
                else if (__instance.textFull == "CONTINUE")
                {
                    __instance.TMProComponent.text = "계속하기";
                    __instance.textFull = "계속하기";
                }
                else if (__instance.textFull == "REFORMAT DISKS")
                {
                    __instance.TMProComponent.text = "디스크 재포맷하기";
                    __instance.textFull = "디스크 재포맷하기";
                }

                else if (__instance.textFull == "CONGRATULATIONS!")
                {
                    __instance.TMProComponent.text = "축하합니다!";
                    __instance.textFull = "축하합니다!";
                }

                else if (__instance.textFull == "PURCHASE")
                {
                    __instance.TMProComponent.text = "구매";
                    __instance.textFull = "구매";
                }
                else if (__instance.textFull == "Campaign")
                {
                    // Mode and area names are matched in title case, unlike the upper-case labels
                    // above.
                    __instance.TMProComponent.text = "캠페인";
                    __instance.textFull = "캠페인";
                }
                else if (__instance.textFull == "Endless Substructure")
                {
                    __instance.TMProComponent.text = "끝없는 하부 구조";
                    __instance.textFull = "끝없는 하부 구조";
                }
                else if (__instance.textFull == "Endless Underworks")
                {
                    __instance.TMProComponent.text = "끝없는 지하 시설";
                    __instance.textFull = "끝없는 지하 시설";
                }
                else if (__instance.textFull == "Endless Silos")
                {
                    __instance.TMProComponent.text = "끝없는 저장고";
                    __instance.textFull = "끝없는 저장고";
                }
                else if (__instance.textFull == "Endless Pipeworks")
                {
                    __instance.TMProComponent.text = "끝없는 파이프 구역";
                    __instance.textFull = "끝없는 파이프 구역";
                }
                else if (__instance.textFull == "Endless Habitation")
                {
                    __instance.TMProComponent.text = "끝없는 거주 구역";
                    __instance.textFull = "끝없는 거주 구역";
                }
                else if (__instance.textFull == "Advanced Course")
                {
                    __instance.TMProComponent.text = "고급 과정";
                    __instance.textFull = "고급 과정";
                }
                else if (__instance.textFull == "Fractured Territory")
                {
                    __instance.TMProComponent.text = "분열된 영토";
                    __instance.textFull = "분열된 영토";
                }
                else if (__instance.textFull == "Roach Run")
                {
                    __instance.TMProComponent.text = "바퀴 런";
                    __instance.textFull = "바퀴 런";
                }
                else if (__instance.textFull == "Comms Array")
                {
                    __instance.TMProComponent.text = "통신 배열";
                    __instance.textFull = "통신 배열";
                }
                else if (__instance.textFull == "Shuttered Rift")
                {
                    __instance.TMProComponent.text = "폐쇄된 균열";
                    __instance.textFull = "폐쇄된 균열";
                }
                else if (__instance.textFull == "PAUSED")
                {
                    __instance.TMProComponent.text = "일시정지됨";
                    __instance.textFull = "일시정지됨";
                }




                else if (__instance.textFull == "CAUTION!")
                {
                    __instance.TMProComponent.text = "경고!";
                    __instance.textFull = "경고!";
                }
                else if (__instance.textFull == "Iron Knuckle: No Saves, Perks, or Banked Roaches")
                {
                    __instance.TMProComponent.text = "아이언 너클: 저장, 특전과 저축한 바퀴벌레가 비활성화됩니다";
                    __instance.textFull = "아이언 너클: 저장, 특전과 저축한 바퀴벌레가 비활성화됩니다";
                }
                else if (__instance.textFull == "Hard Mode: Good Luck")
                {
                    __instance.TMProComponent.text = "하드 모드: 행운을 빕니다";
                    __instance.textFull = "하드 모드: 행운을 빕니다";
                }


                else if (__instance.textFull == "<noparse></noparse>YOU DIED")
                {
                    __instance.TMProComponent.text = "<noparse></noparse>사망했습니다";
                    __instance.textFull = "<noparse></noparse>사망했습니다";
                }

                else if (__instance.textFull == "<noparse></noparse>HARD MODE")
                {
                    __instance.TMProComponent.text = "<noparse></noparse>하드 모드";
                    __instance.textFull = "<noparse></noparse>하드 모드";
                }

                else if (__instance.textFull == "<noparse></noparse>IRON KNUCKLE")
                {
                    __instance.TMProComponent.text = "<noparse></noparse>아이언 너클";
                    __instance.textFull = "<noparse></noparse>아이언 너클";
                }
            }
        }
    }
}
