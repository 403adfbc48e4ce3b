/*
 * Translates progression unlock texts into Korean by running a Harmony prefix before
 * CL_ProgressionManager.Initialize. The prefix walks the manager's unlockList and overwrites each
 * entry's title, log description and description according to its English log description. Tier
 * entries are matched by substring, so any surrounding text is kept. Other entries must match
 * exactly, and entries that match nothing keep their original text.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace WKorean.Patches
{
    /// <summary>
    /// The class-level attribute sets CL_ProgressionManager as the target type, so each method
    /// attribute below only needs to name the member to patch.
    /// </summary>
    [HarmonyPatch(typeof(CL_ProgressionManager))]
    class CL_ProgressionManagerPatch
    {
        /// <summary>
        /// Runs before Initialize so that the translated strings are already set when the unlocks
        /// are processed.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch("Initialize")]
        static void Initialize_Prefix(CL_ProgressionManager __instance)
        {
            // The fields are assigned on the list's own unlock objects, so Initialize reads the
            // Korean values without a new list being built.
            foreach (ProgressionUnlock unlock in __instance.unlockList)
            {
                InitializeTranslatedText(unlock);
            }
        }

        /// <summary>
        /// Decides only from unlockLogDescription. At most one branch of the if chain runs, and
        /// then the switch tests whatever value that branch left behind.
        /// </summary>
        static void InitializeTranslatedText(ProgressionUnlock unlock)
        {
            // The tier checks are tried in order and the first match wins; Deep Storage comes
            // before Silos and Pipeworks.
            if (unlock.unlockLogDescription.Contains("Deep Storage Tier"))
            {
                unlock.unlockTitle = "시설이 자라고 있어...";
                // Replace changes only the matched words and keeps the rest, so an entry such as
                // "Deep Storage Tier 2" becomes "심층 저장고 티어 2".
                unlock.unlockLogDescription = unlock.unlockLogDescription.Replace("Deep Storage Tier", "심층 저장고 티어");
                unlock.unlockDescription = "새로운 심층 저장고 콘텐츠가 잠금 해제됩니다";
            }
            else if (unlock.unlockLogDescription.Contains("Silos Tier"))
            {
                unlock.unlockTitle = "시설이 자라고 있어...";
                unlock.unlockLogDescription = unlock.unlockLogDescription.Replace("Silos Tier", "저장고 티어");
                unlock.unlockDescription = "새로운 저장고 콘텐츠가 잠금 해제됩니다";
            }
            else if (unlock.unlockLogDescription.Contains("Pipeworks Tier"))
            {
                unlock.unlockTitle = "시설이 자라고 있어...";
                unlock.unlockLogDescription = unlock.unlockLogDescription.Replace("Pipeworks Tier", "파이프 구역 티어");
                unlock.unlockDescription = "새로운 파이프 구역 콘텐츠가 잠금 해제됩니다";
            }
            else if (unlock.unlockLogDescription == "Unstable Delta Perks")
            {
                unlock.unlockTitle = "새로운 연구 발견";
                unlock.unlockLogDescription = "불안정한 델타 특전";
                unlock.unlockDescription = "실험적 특전이 잠금 해제됩니다";
            }
            else if (unlock.unlockLogDescription.Contains("Tier") && unlock.unlockLogDescription.Contains("Perks"))
            {
                unlock.unlockTitle = "새로운 연구 발견";
                unlock.unlockLogDescription = unlock.unlockLogDescription.Replace("Tier", "티어");
                unlock.unlockLogDescription = unlock.unlockLogDescription.Replace("Perks", "특전");
                unlock.unlockLogDescription = unlock.unlockLogDescription.Replace("Experimental", "실험적");
                unlock.unlockDescription = "특전이 잠금 해제됩니다";
            }

            // This switch always runs after the chain above, but entries already translated there
            // no longer match any of its English cases.
            switch (unlock.unlockLogDescription)
            {
                // The cases need exact, case-sensitive matches, and there is no default, so any
                // other description passes through unchanged.
                case "Hardmode":
                    unlock.unlockTitle = "새로운 옵션이 잠금 해제됩니다";
                    unlock.unlockLogDescription = "하드 모드";
                    unlock.unlockDescription = "하드 모드 & 아이언 너클";
                    break;
                // The restock cases share the vendor restock title and change only the item name
                // in the other two fields.
                case "Restock Autopitons":
                    unlock.unlockTitle = "자판기 입고";
                    unlock.unlockLogDescription = "자동 피톤 입고";
                    unlock.unlockDescription = "자판기에 자동 피톤이 추가됩니다";
                    break;
                case "Restock Blink Eyes":
                    unlock.unlockTitle = "자판기 입고";
                    unlock.unlockLogDescription = "블링크 아이 입고";
                    unlock.unlockDescription = "자판기에 블링크 아이가 추가됩니다";
                    break;
                case "Restock Flares":
                    unlock.unlockTitle = "자판기 입고";
                    unlock.unlockLogDescription = "플레어 입고";
                    unlock.unlockDescription = "자판기에 플레어가 추가됩니다";
                    break;
                case "Restock Explosive Rebar":
                    unlock.unlockTitle = "자판기 입고";
                    unlock.unlockLogDescription = "폭발성 철근 입고";
                    unlock.unlockDescription = "자판기에 폭발성 철근이 추가됩니다";
                    break;
                case "Restock Food Bars":
                    unlock.unlockTitle = "자판기 입고";
                    unlock.unlockLogDescription = "음식 바 입고";
                    unlock.unlockDescription = "자판기에 음식 바가 추가됩니다";
                    break;
                case "Restock Grubs":
                    unlock.unlockTitle = "자판기 입고";
                    unlock.unlockLogDescription = "그럽 입고";
                    unlock.unlockDescription = "자판기에 그럽이 추가됩니다";
                    break;
                case "Restock Injectors":
                    unlock.unlockTitle = "자판기 입고";
                    unlock.unlockLogDescription = "주사기 입고";
                    unlock.unlockDescription = "자판기에 주사기가 추가됩니다";
                    break;
                case "Restock Pills":
                    // This entry's title differs from the other restock entries, which all use the
                    // vendor restock title.
                    unlock.unlockTitle = "약 입고";
                    // The log description here is the same text as this entry's own title.
                    unlock.unlockLogDescription = "약 입고";
                    unlock.unlockDescription = "자판기에 약이 추가됩니다";
                    break;
            }
        }
    }
}
