/*
 * After a level's Awake, the English area names in the intro text of its region and subregion are
 * replaced with Korean ones. Each name is replaced with a case-sensitive String.Replace in the
 * order written. Once translated, the English names are gone, so running the replacements again
 * changes nothing.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(M_Level))]
    class M_LevelPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Awake")]
        static void Awake_Postfix(M_Level __instance, ref M_Region ___region, ref M_Subregion ___subRegion)
        {
            // The region and subregion are the level's private fields, read through Harmony's
            // triple-underscore injection; either may be null and is then skipped.
            InitializeTranslatedText(__instance, ___region, ___subRegion);
        }

        /// <summary>
        /// The level instance is passed in but not read; only the two intro strings are changed, in
        /// place on the objects the level refers to.
        /// </summary>
        static void InitializeTranslatedText(M_Level __instance, M_Region region, M_Subregion subRegion)
        {
            if (region != null)
            {
                // Requires introText to be non-null, since Replace is called on it directly.
                region.introText = region.introText.Replace("Silos", "저장고");
                region.introText = region.introText.Replace("Pipeworks", "배관 구역");
                region.introText = region.introText.Replace("Habitation", "주거 구역");
                region.introText = region.introText.Replace("Interlude", "막간");
                region.introText = region.introText.Replace("Cheatrooms", "치트룸");
                // "The Chimney" is matched as a whole, so a bare "Chimney" without the article
                // stays in English.
                region.introText = region.introText.Replace("The Chimney", "굴뚝");
            }

            if (subRegion != null)
            {
                subRegion.introText = subRegion.introText.Replace("Deep Storage", "심층 저장 시설");
                subRegion.introText = subRegion.introText.Replace("Air Exchange", "공기 교환 시설");
                subRegion.introText = subRegion.introText.Replace("Shattered Chambers", "부서진 방");
                subRegion.introText = subRegion.introText.Replace("Drainage System", "배수 시설");
                subRegion.introText = subRegion.introText.Replace("Pipe Organ", "파이프 오르간");
                subRegion.introText = subRegion.introText.Replace("Service Shaft", "서비스 섀프트");
                subRegion.introText = subRegion.introText.Replace("Delta Labs", "델타 연구소");
                subRegion.introText = subRegion.introText.Replace("Haunted Pier", "유령 부두");
                subRegion.introText = subRegion.introText.Replace("Lost Pier", "잃어버린 부두");
                subRegion.introText = subRegion.introText.Replace("Waste Heap", "쓰레기 더미");
                subRegion.introText = subRegion.introText.Replace("Lockdown", "봉쇄");
                subRegion.introText = subRegion.introText.Replace("Break Room", "휴게실");
                // "Ladder?" needs the question mark to match, and the garbled variants below are
                // separate literal strings; "La dd errr" does not contain "Ladder?", so
                // replacement order between them does not matter.
                subRegion.introText = subRegion.introText.Replace("Ladder?", "사다리?");
                subRegion.introText = subRegion.introText.Replace("La dd errr", "사 다 리리이");
                subRegion.introText = subRegion.introText.Replace("L.. AAADD.. ERRLLAD..AER", "사.. 다아아.. 리이..이");
                // The key ends with a trailing space, so the sequence matches only when that space
                // is present in the intro text.
                subRegion.introText = subRegion.introText.Replace("LLL L LL L L L LL ", "사사 사 사 사사 사 사");
                subRegion.introText = subRegion.introText.Replace("His Domain", "그의 영역");
                subRegion.introText = subRegion.introText.Replace("Her Domain", "그녀의 영역");
                subRegion.introText = subRegion.introText.Replace("Crystal Throat", "수정 목구멍");
                subRegion.introText = subRegion.introText.Replace("Frigid Facility", "냉동 시설");
                subRegion.introText = subRegion.introText.Replace("Glacial Breach", "빙하 침해");
            }
        }
    }
}
