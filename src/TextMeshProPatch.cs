/*
 * Each world-space TextMeshPro component is retargeted at its Awake to Korean-capable fonts, and a
 * fixed set of English tutorial and menu strings is replaced with Korean. The font is chosen by
 * the name of the component's current font asset. Then Translate swaps any matching text. A
 * translation exception is logged through Plugin's logger rather than thrown into the game's
 * Awake. This patch covers only the TextMeshPro class, not its UI counterpart TextMeshProUGUI.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;
using Febucci.UI;
using Febucci.UI.Core;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(TextMeshPro))]
    class TextMeshProPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Awake")]
        static void Awake_Postfix(TextMeshPro __instance)
        {
            // With no font assigned, both the font swap and the translation are skipped.
            if (__instance.font == null) return;
            string fontName = __instance.font.name;
            // Exact name matches map each known font to its Korean replacement; any other name,
            // including fonts not listed here, falls through to generalPixelTMPFont.
            if (fontName == "Oswald-VariableFont_wght SDF")
            {
                __instance.font = Plugin.generalTMPFont;
            }
            else if (fontName == "monoclefixed")
            {
                __instance.font = Plugin.galmuri9TMPFont;
            }
            else if (fontName == "m3x6")
            {
                __instance.font = Plugin.galmuri7TMPFont;
            }
            else if (fontName == "ChicagoFLF")
            {
                __instance.font = Plugin.dunggeunmoTMPFont;
            }
            else if (fontName == "m3x6wk Pagetext")
            {
                __instance.font = Plugin.galmuri7PageFont;
            }
            else
            {
                __instance.font = Plugin.generalPixelTMPFont;
            }

            // Translation errors are caught and logged so that one bad string cannot stop the
            // component from finishing Awake.
            try
            {
                Translate(__instance);
            }
            catch (System.Exception e)
            {
                Plugin.mls.LogError("TMP 텍스트를 번역하는 과정에서 오류가 발생했습니다!\n" + e.ToString());
            }
        }

        /// <summary>
        /// Every check is a separate if, not else-if, so later checks see text already replaced by
        /// earlier ones; none of the Korean results contain a later English key, so at most one
        /// branch fires per text. Matching is ordinal and case-sensitive, and the whole text is
        /// replaced, not just the matched part.
        /// </summary>
        static void Translate(TextMeshPro __instance)
        {
            if (__instance.text.Contains("EXIT TRAINING AREA"))
            {
                __instance.text = "훈련 구역 떠나기";
            }
            
            if (__instance.text.Contains("Climbing challenges often require traversing from point to point, handhold to handhold."))
            {
                // The color and size tags open in one order and close in the same order;
                // TextMeshPro closes tags by name, so the heading still renders yellow and at size
                // 2.3.
                __instance.text = "<color=\"yellow\"><size=\"2.3\">지점에서 지점으로</color></size>\n등반의 어려움은 종종 지점에서 지점으로, 손잡이에서 손잡이로 이동해야 한다는 것입니다.\n이 손잡이를 따라가세요. 그리고 모서리를 잡을 수 있다는 것도 잊지 마세요!";
            }

            if (__instance.text.Contains("Don't forget you can mantle!"))
            {
                __instance.text = "모서리를 잡고 올라탈 수 있다는 걸 잊지 마세요!";
            }

            if (__instance.text.Contains("Notice that your hands will gradually turn red as you climb."))
            {
                __instance.text = "<color=\"yellow\"><size=\"2.3\">기력</color></size>\n등반할수록 손이 점점 빨갛게 변하는 것을 보셨을 겁니다.\n\n표면을 붙잡고 있으면 기력이 소모되며, 체력이 다 떨어지면 손을 놓게 됩니다.\n\n손잡이를 잡지 않은 손은 점점 기력이 회복됩니다.";
            }

            if (__instance.text.Contains("Pitons let you create handholds, though until hammered in fully they are not permanent and secure."))
            {
                __instance.text = "<color=\"yellow\"><size=\"2.3\">피톤</color></size>\n피톤은 손잡이를 만들 수 있게 해주지만, 완전히 박히기 전까지는 고정되지 않고 불안정합니다.\n\n벽에 설치한 후에는 망치를 사용해 단단히 박으세요.\n\n등반 중에도 피톤을 설치할 수 있지만, 기력 관리를 잘 해야 합니다.\n";
            }

            if (__instance.text.Contains("Don't forget to toss the empty can after using it."))
            {
                __instance.text = "<color=\"yellow\"><size=\"2.3\">음식 통조림</color></size>을 사용하면 기력을 회복합니다.\n사용하고 남은 빈 캔을 버리는 걸 잊지 마세요.";
            }

            if (__instance.text.Contains("If you're carrying too many items, your inventory will start turning"))
            {
                __instance.text = "<color=\"yellow\"><size=\"2.3\">하중</color></size>\n너무 많은 아이템을 들고 있으면 인벤토리가 <color=\"red\">붉게</color> 변하기 시작합니다. 짐이 무거운 상태에서 아이템을 더 집으면, 추가된 아이템마다 이동 속도가 느려집니다.";
            }

            if (__instance.text.Contains("Tip: use your inventory while hanging and pull out a piton while climbing."))
            {
                __instance.text = "팁: 매달려 있을 때 인벤토리를 열고, 등반 중에 피톤을 꺼내세요.\n\n한 손이 피곤해지면 손을 바꾸고, 피곤한 손으로 다음 피톤을 망치로 박으세요.\n\n계속 매달리는 걸 잊지 마세요!";
            }

            if (__instance.text.Contains("You have two pockets in your inventory,"))
            {
                // The replacement ends with a carriage return and a newline, kept from the source
                // layout.
                __instance.text = "<color=\"yellow\"><size=\"2.3\">주머니</color></size>\n인벤토리에는 양쪽에 원 모양으로 표시된 두 개의 주머니가 있으며, 각 손마다 아이템을 하나씩 보관할 수 있습니다.\n\n왼손은 Q, 오른손은 E 키를 눌러 주머니에 아이템을 넣거나 주머니에서 아이템을 꺼낼 수 있습니다.\n\n인벤토리 화면을 통해서도 주머니에 아이템을 넣거나 꺼낼 수 있습니다, 평소처럼요!\n\n주의하세요, <color=\"red\">큰 아이템은 주머니에 들어가지 않으니</color> 인벤토리에서 직접 꺼내야 합니다.\r\n";
            }

            if (__instance.text.Contains("Your hammer can be used to break certain obstacles or objects."))
            {
                __instance.text = "<color=\"yellow\"><size=\"2.3\">망치질</color></size>\n망치는 특정 장애물이나 물체를 부수는 데 사용할 수 있습니다. 위급할 때는 자기 방어용 무기로도 사용할 수도 있습니다.\n\n이 판자를 망치로 부수고 계속 진행하세요.\n";
            }

            // Both words must appear, so a sign reading only "Hammer" or only "This!" is left
            // unchanged.
            if (__instance.text.Contains("Hammer") && __instance.text.Contains("This!"))
            {
                __instance.text = "이걸\n망치질해보세요!";
            }

            if (__instance.text.Contains("Rebar can be thrown to make a handhold at a distance."))
            {
                __instance.text = "<color=\"yellow\"><size=\"2.3\">철근</color></size>\n철근은 멀리 던져서 손잡이로 만들 수 있습니다.\n\n너무 완만한 각도로 던지면 표면에 튕겨 나가니, 조준을 신중히 하세요!\n\n단단한 바닥에 서 있지 않을 때 철근을 던지면 손잡이를 놓치고 뒤로 밀려날 수 있으니 조심하세요!";
            }


            // Case-sensitive, so "You did it!" in other casing does not match.
            if (__instance.text.Contains("YOU DID IT!"))
            {
                __instance.text = "해냈군요";
            }

            if (__instance.text.Contains("ACCESS DEV PLAYGROUND"))
            {
                __instance.text = "<color=\"yellow\">개발자 놀이터 접근하기</color>\n참 멋진 곳이죠!\n\n경고: 게임을 충분히 진행하지 않았다면, 스포일러가 될 수 있으니 조심하세요. 경고했습니다!\n";
            }
        }
    }
}
