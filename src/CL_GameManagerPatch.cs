/*
 * Replaces English text from the game manager with Korean. Before Die runs, the general tip list
 * is rewritten entry by entry and each death type is passed to TranslateDeathType. After each
 * Update, the score, ascent, ascent rate and high-score trackers are rewritten from private fields
 * read by reflection. After EndGameStatUpdate, the score title is swapped. Matching uses exact
 * English strings, so text not listed passes through unchanged, and entries already in Korean
 * match no case on later deaths.
 */
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(CL_GameManager))]
    class CL_GameManagerPatch
    {
        /// <summary>
        /// A prefix, so the translation is done before the original Die reads the tips or the death
        /// text.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch("Die")]
        private static void Die_Prefix(CL_GameManager __instance)
        {
            TranslateGeneralTips(__instance.generalTips);
            foreach (CL_GameManager.DeathType deathType in __instance.deathTypes)
            {
                TranslateDeathType(deathType);
            }
        }

        /// <summary>
        /// Walks the list by index so each matching entry can be overwritten in its own slot. An
        /// entry that matches no case, including one already in Korean, is left as it is.
        /// Comparison is exact and case-sensitive, so a tip that differs by one character, space or
        /// punctuation mark stays in English.
        /// </summary>
        private static void TranslateGeneralTips(TipList tipList)
        {
            for (int i = 0; i < tipList.tips.Count; i++)
            {
                switch (tipList.tips[i])
                {
                    case "Tip: Death is as natural as life.":
                        tipList.tips[i] = "팁: 죽음은 삶만큼 자연스러운 것입니다.";
                        break;
                    case "Tip: Items all weigh the same amount, take only what you like!":
                        tipList.tips[i] = "팁: 모든 아이템은 동일한 무게를 가지고 있습니다. 원하는 것만 가져가세요!";
                        break;
                    case "Tip: Items can be used to make any area substantially easier.":
                        tipList.tips[i] = "팁: 아이템을 사용하면 어떤 지역이라도 훨씬 더 쉽게 만들 수 있습니다.";
                        break;
                    case "Tip: Don't Panic":
                        tipList.tips[i] = "팁: 당황하지 마세요";
                        break;
                    case "Tip: If you find something new, experiment!":
                        tipList.tips[i] = "팁: 새로운 것을 발견하면 실험해 보세요!";
                        break;
                    case "Tip: Don't be afraid to try new routes through familiar areas!":
                        tipList.tips[i] = "팁: 익숙한 지역에서도 새로운 길을 이용해 보는 것을 두려워하지 마세요!";
                        break;
                    case "Tip: Encumberance can kill a run. If you feel too heavy, drop some items!":
                        tipList.tips[i] = "팁: 너무 많은 짐은 게임을 망칠 수 있습니다. 너무 무겁다고 느껴지면 일부 아이템을 버리세요!";
                        break;
                    case "Tip: The Substructure hosts a variety of hazards. Be cautious!":
                        tipList.tips[i] = "팁: 하부 구조에는 다양한 위험 요소가 존재합니다. 주의하세요!";
                        break;
                    case "Tip: Don't get eaten.":
                        tipList.tips[i] = "팁: 먹히지 마세요.";
                        break;
                    case "Tip: Don't get fused.":
                        tipList.tips[i] = "팁: 융합되지 마세요.";
                        break;
                    // This entry has no "Tip: " prefix, so its translation has no "팁: " prefix
                    // either.
                    case "Abandon Hope":
                        tipList.tips[i] = "희망을 버려라";
                        break;
                    case "Tip: Listen to your environment, subtle noises can hint at larger dangers.":
                        tipList.tips[i] = "팁: 주변 환경에 귀를 기울이세요. 작은 소리가 더 큰 위험을 암시할 수도 있습니다.";
                        break;
                    case "Tip: Jumping while climing drains your stamina faster.":
                        tipList.tips[i] = "팁: 등반 중 점프를 하면 기력이 더 빨리 소모됩니다.";
                        break;
                    case "Tip: Your stamina drains slower when holding on with two hands.":
                        tipList.tips[i] = "팁: 벽을 두 손으로 잡으면 기력이 덜 소모됩니다.";
                        break;
                    case "Tip: You are at the whim of a cold uncaring universe. Good luck!":
                        tipList.tips[i] = "팁: 당신은 차갑고 무정한 우주에 휘둘리고 있습니다. 행운을 빕니다!";
                        break;
                    case "Tip: Some items have more uses than might be initially obvious.":
                        tipList.tips[i] = "팁: 어떤 아이템은 처음에 생각했던 것보다 더 다양한 용도로 쓰일 수 있습니다.";
                        break;
                    case "Tip: Recoil from throwing rebar can be dangerous.. Or useful?":
                        tipList.tips[i] = "팁: 철근을 던질 때 발생하는 반동은 위험할 수 있습니다.. 어쩌면 유용할 수도?";
                        break;
                    case "Tip: Momentum is key!":
                        tipList.tips[i] = "팁: 관성이 핵심입니다!";
                        break;
                    case "Tip: You climb faster on rope when you aren't trying to swing it.":
                        tipList.tips[i] = "팁: 로프를 흔들지 않으면 로프를 타고 더 빨리 오를 수 있습니다.";
                        break;
                    case "Tip: Sometimes the less obvious route is faster.":
                        tipList.tips[i] = "팁: 때로는 덜 눈에 띄는 경로가 더 빠를 수 있습니다.";
                        break;
                    // The bracketed word stays in brackets in the translation.
                    case "Tip: [REDACTED]":
                        tipList.tips[i] = "팁: [편집됨]";
                        break;
                    case "Tip: Keep an eye out for anything out of the ordinary!":
                        tipList.tips[i] = "팁: 이상한 점이 있는지 주의 깊게 살펴보세요!";
                        break;
                    case "Tip: You can break boxes with your Hammer.":
                        tipList.tips[i] = "팁: 망치로 상자를 부술 수 있습니다.";
                        break;
                    case "Tip: Your pockets are incredibly important. Don't forget them!":
                        tipList.tips[i] = "팁: 주머니는 매우 중요합니다. 절대 잊지 마세요!";
                        break;
                    case "Tip: Items can allow you to bypass even the most treacherous paths.":
                        tipList.tips[i] = "팁: 아이템을 사용하면 가장 위험한 길을 피할 수도 있습니다.";
                        break;
                    case "Tip: Your Hammer is a weapon as much as it is a tool.":
                        tipList.tips[i] = "팁: 망치는 도구이면서 동시에 무기이기도 합니다.";
                        break;
                    case "Tip: Most Denizens don't like being Hammered.":
                        tipList.tips[i] = "팁: 대부분의 주민들은 망치질당하는 것을 좋아하지 않습니다.";
                        break;
                    case "Tip: Find a disk? Maybe it will come in handy later!":
                        tipList.tips[i] = "팁: 디스크를 찾았나요? 나중에 유용하게 쓸 수 있을지도 모릅니다!";
                        break;

                }
            }
        }

        /// <summary>
        /// Picks the text by the death type's name key rather than by its current text, so the
        /// English deathText never has to match. A name with no case keeps its existing deathText.
        /// For example, a death type named "falling" gets "추락사했습니다".
        /// </summary>
        private static void TranslateDeathType(CL_GameManager.DeathType deathType)
        {
            switch (deathType.name)
            {
                case "basic":
                    deathType.deathText = "의문사했습니다";
                    break;
                case "deathfloor":
                    deathType.deathText = "매스에 융합되었습니다";
                    break;
                case "barnacle":
                    deathType.deathText = "끔찍하게 잡아먹혔습니다";
                    break;
                case "bloodbug":
                    deathType.deathText = "죽음 속으로 튕겨나갔습니다";
                    break;
                case "gasbag":
                    deathType.deathText = "고운 입자로 변했습니다";
                    break;
                case "crushed":
                    deathType.deathText = "섬유질로 돌아갔습니다";
                    break;
                case "steam":
                    deathType.deathText = "산 채로 삶아졌습니다";
                    break;
                case "silodoor":
                    deathType.deathText = "부끄럽게도 파쇄되었습니다";
                    break;
                case "nastywater":
                    deathType.deathText = "오염되었습니다";
                    break;
                case "fan":
                    deathType.deathText = "갈리고 다져졌습니다";
                    break;
                case "deathcoolant":
                    deathType.deathText = "얼어 죽었습니다";
                    break;
                case "teeth":
                    deathType.deathText = "산 채로 먹혔습니다";
                    break;
                case "falling":
                    deathType.deathText = "추락사했습니다";
                    break;
                case "ventthing":
                    deathType.deathText = "갈기갈기 찢겼습니다";
                    break;
                case "laserfield":
                    deathType.deathText = "원자로 돌아갔습니다";
                    break;
                case "laddernightmare":
                    deathType.deathText = "사아..다 리이. 다. 다리";
                    break;
                case "jack":
                    deathType.deathText = "수치심으로 사망했습니다";
                    break;
            }
        }

        /// <summary>
        /// A postfix, so these writes come after the original Update has run and overwrite whatever
        /// the trackers hold at that point in the frame.
        /// </summary>
        [HarmonyPostfix]
        [HarmonyPatch("Update")]
        private static void Update_Postfix(CL_GameManager __instance)
        {
            // The three values are private, so they are looked up by name through reflection on
            // every frame. If any lookup returns null, the trackers are left untouched.
            FieldInfo previousHighScoreField = typeof(CL_GameManager).GetField("previousHighScore", BindingFlags.NonPublic | BindingFlags.Instance); // 최고 점수
            FieldInfo playerAscentField = typeof(CL_GameManager).GetField("playerAscent", BindingFlags.NonPublic | BindingFlags.Instance); // 등반 고도
            FieldInfo ascentRateField = typeof(CL_GameManager).GetField("ascentRate", BindingFlags.NonPublic | BindingFlags.Instance); // 등반 속도
            if (previousHighScoreField != null && playerAscentField != null && ascentRateField != null)
            {
                float previousHighScore = (float)previousHighScoreField.GetValue(__instance);
                float playerAscent = (float)playerAscentField.GetValue(__instance);
                float ascentRate = (float)ascentRateField.GetValue(__instance);
                // The score is recomputed as ascent times rate. For example, an ascent of 120 at a
                // rate of 1.5 gives 180.
                float score = playerAscent * ascentRate;

                if (__instance.uiMan != null && __instance.uiMan.scoreTracker != null)
                {
                    // The score and high score are shown as whole numbers, and the ascent and rate
                    // are rounded to two decimals. For example, 123.456 is shown as 123.46.
                    __instance.uiMan.scoreTracker.text = string.Format("점수: {0}", Mathf.RoundToInt(score));
                    __instance.uiMan.ascentTracker.text = string.Format("등반 고도: {0}", System.Math.Round(playerAscent, 2));
                    __instance.uiMan.ascentRateTracker.text = string.Format("등반 속도: {0}", System.Math.Round(ascentRate, 2));
                    // Shows the larger of the stored best and the current score, so the high-score
                    // tracker rises during a run that beats it. With a stored best of 300, a score
                    // of 180 shows 300 and a score of 350.2 shows 350.
                    if (previousHighScore > score)
                    {
                        __instance.uiMan.highScoreTracker.text = string.Format("최고 점수: {0}", Mathf.RoundToInt(previousHighScore));
                    }
                    else
                    {
                        __instance.uiMan.highScoreTracker.text = string.Format("최고 점수: {0}", Mathf.RoundToInt(score));
                    }
                }
            }
        }

        [HarmonyPostfix]
        [HarmonyPatch("EndGameStatUpdate")]
        private static void EndGameStatUpdate_Postfix(CL_GameManager __instance)
        {
            // Only the exact title "HIGH SCORE" is replaced, and any other title stays in English.
            // Because of the null-conditional chain, a missing uiMan or scoreTitle skips the swap.
            if (__instance.uiMan?.scoreTitle?.text == "HIGH SCORE")
            {
                __instance.uiMan.scoreTitle.text = "최고 점수 달성";
            }
        }
    }
}
