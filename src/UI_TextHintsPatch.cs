/*
 * Rewrites tutorial hint text in Korean after both ReloadText and RefreshText, which share one
 * method. The hint's GameObject name selects the Korean text, except the inventory hint, which is
 * found by its English heading. Every input action's braced placeholder is then replaced with the
 * key or button shown for it, and the Korean text uses the same placeholders as the English.
 */
using HarmonyLib;
using System.Reflection;
using TMPro;
using UnityEngine.InputSystem;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(UI_TextHints))]
    class UI_TextHintsPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("ReloadText")]
        private static void ReloadText_Postfix(UI_TextHints __instance)
        {
            TranslateText(__instance);
        }

        [HarmonyPostfix]
        [HarmonyPatch("RefreshText")]
        private static void RefreshText_Postfix(UI_TextHints __instance)
        {
            TranslateText(__instance);
        }

        private static void TranslateText(UI_TextHints __instance)
        {
            // The TMP_Text is kept in a private field, so it is fetched by name through
            // reflection.
            FieldInfo textField = typeof(UI_TextHints).GetField("text", BindingFlags.NonPublic | BindingFlags.Instance);
            TMP_Text text = textField.GetValue(__instance) as TMP_Text;

            // Known hints are matched by GameObject name rather than by text, so their whole text
            // is replaced no matter what the game had put there.
            switch (__instance.name)
            {
                case "Tut-Basic":
                    text.text = "<color=\"yellow\"><size=\"2.3\">기본 움직임</color></size>\n{Move}로 이동합니다\n{Jump}로 점프합니다\n{Sprint}로 달립니다\n\n장애물을 뛰어넘어 계속 진행하세요!";
                    break;
                case "Tut-Mantling":
                    text.text = "<color=\"yellow\"><size=\"2.3\">모서리 잡기</color></size>\n{Hand-Left}와 {Hand-Right} 키를 눌러 오를 수 있는 표면을 잡을 준비를 하세요.\n\n벽을 잡았다면 나면 벽을 향해 ({Move})로 이동하여 올라갑니다.\n\n마우스 버튼을 누른 채로 조준하면 근처에 있는 등반 가능한 표면을 자동으로 잡습니다.\n\n양손 버튼을 누른 상태에서 점프하여 위의 높은 난간을 조준해보세요.\n";
                    break;
                case "Tut-IntroToClimbing":
                    text.text = "<color=\"yellow\"><size=\"2\">클라이밍 입문</color></size>\n{Hand-Left}와 {Hand-Right} 키를 눌러 오를 수 있는 표면을 잡을 준비를 하세요.\n\n이동 키 ({Move})을(를) 사용하여 오를 수 있는 표면 사이를 이동해 위에 있는 발판까지 올라가세요.\n\n손잡이와 다른 오를 수 있는 표면은 보통 이렇게 <color=\"red\">빨간색</color>으로 표시되지만, 대부분의 모서리는 잡을 수 있다는 걸 기억하세요! \n";
                    break;
                case "Tut-Crouch":
                    text.text = "<color=\"yellow\"><size=\"2.3\">웅크리기</color></size>\n웅크리기 버튼을 눌러 웅크릴 수 있습니다! ({Crouch})\n웅크린 상태로 이 장애물 아래를 지나가세요.";
                    break;
                case "Tut-Momentum":
                    text.text = "<color=\"yellow\"><size=\"2.3\">관성</color></size>\n<color=red>관성</color>을 잘 활용하는 것이 중요합니다.\n\n<color=red>손을 준비한 상태</color>로 ({Hand-Left} 및 {Hand-Right}) 이 매달린 기둥으로 점프하세요.\n\n기둥에 매달린 후, 먼저 뒤로 흔들었다가 앞으로 흔들면서 점프와 함께 손을 놓아 멀리 날아가세요.";
                    break;
                case "Tut-Momentum.01":
                    text.text = "손을 준비하면 기둥을 <color=red>자동</color>으로 잡는다는 점을 기억하세요.\n떨어질 것 같다면 손을 준비해서 제때 무언가를 잡을 수 있기를 바래요!";
                    break;
            }

            // This hint is matched by a heading in its English text instead of by name. The Korean
            // replacement does not contain that heading, so the check fails on text that is
            // already translated.
            if (text.text.Contains("ITEMS & YOUR INVENTORY"))
            {
                text.text = "<color=\"yellow\"><size=\"2.3\">아이템 및 당신의 인벤토리</color></size>\n아이템은 손으로 집을 수 있습니다.\n\n아이템을 <color=red>사용</color>하려면 아이템을 든 손 버튼을 누르세요. ({Hand-Left}/{Hand-Right})\n\n{Inventory}을 눌러 인벤토리를 열고 아이템을 놓을 위치를 클릭하면 <color=red><size=2>아이템을 보관할 수 있습니다.</size></color>.\n\n인벤토리를 열고 아이템을 잡으면 다시 손으로 들 수 있습니다.\n\n들고 있는 아이템을 <color=red>떨어뜨리려면</color> 왼손은 {Drop-Left}, 오른손은 {Drop-Right}을 누르세요.\n";
            }
            // Substitution runs after translation so that placeholders such as {Move} in the
            // Korean text also get a binding. An empty forceSchemeName means the player's current
            // control scheme is used, and any other value forces that scheme. For example, an
            // action named Jump replaces every "{Jump}" with its display string.
            foreach (InputAction action in InputManager.GetPlayerInput().user.actions)
            {
                string binding = InputManager.GetBindingDisplayStringOrCompositeName(__instance.forceSchemeName == "" ? InputManager.GetPlayerInput().currentControlScheme : __instance.forceSchemeName, action);
                text.text = text.text.Replace("{" + action.name + "}", binding);
            }
        }
    }
}
