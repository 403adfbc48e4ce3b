/*
 * Checks the Korean translation and font swapping applied to the game's text components. Each test
 * builds components on a fresh GameObject and sets an English text and a font. It then lets
 * Host.Wake or a sent Start message run the component before asserting the resulting font, text,
 * markup or layout. The helpers WakeText, Hint and Scrawl bundle setup that several tests share.
 * Assert.Same checks fonts by reference, so the exact Plugin font objects are expected.
 */
using Febucci.UI;
using Febucci.UI.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using WKorean;
using Xunit;

namespace WKorean.Tests
{
    public class TextJobsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test method, so Host.Load runs before every test
        /// rather than once.
        /// </summary>
        public TextJobsTests() => Host.Load();

        /// <summary>
        /// Builds a TMP text component of type T on an object named "Text" and gives it the given
        /// text and a font asset carrying only fontName, or no font when fontName is null. It
        /// returns the component as Host.Wake leaves it.
        /// </summary>
        private static T WakeText<T>(string fontName, string text) where T : TMP_Text, new() =>
            Host.Wake<T>("Text", t =>
            {
                // Only the asset's name is set, because the expected font depends on that name
                // alone; for example "m3x6" yields galmuri7TMPFont.
                t.font = fontName == null ? null : new TMP_FontAsset { name = fontName };
                t.text = text;
            });

        [Fact]
        public void UiTextTakesTheKoreanFontOfItsFontName()
        {
            // Each known font name maps to one Plugin font. "LiberationSans SDF" here and "Arial"
            // in the world-sign test both end on generalPixelTMPFont, which shows a fallback for
            // other names.
            Assert.Same(Plugin.generalTMPFont, WakeText<TextMeshProUGUI>("Oswald-VariableFont_wght SDF", "").font);
            Assert.Same(Plugin.galmuri9TMPFont, WakeText<TextMeshProUGUI>("monoclefixed", "").font);
            Assert.Same(Plugin.galmuri7TMPFont, WakeText<TextMeshProUGUI>("m3x6", "").font);
            Assert.Same(Plugin.dunggeunmoTMPFont, WakeText<TextMeshProUGUI>("ChicagoFLF", "").font);
            Assert.Same(Plugin.generalPixelTMPFont, WakeText<TextMeshProUGUI>("LiberationSans SDF", "").font);
            // A null font stays null rather than taking the fallback.
            Assert.Null(WakeText<TextMeshProUGUI>(null, "").font);
        }

        [Fact]
        public void MenuLabelsAndNoticesTurnKorean()
        {
            Assert.Equal("설정", WakeText<TextMeshProUGUI>("m3x6", "SETTINGS").text);
            TextMeshProUGUI notice = WakeText<TextMeshProUGUI>("m3x6", "No disks detected!\nInsert a disk to continue.");
            // The multi-line notice is expected wrapped in a size tag, with lineSpacing set to -5
            // on the same component.
            Assert.Equal("<size=16>디스크가 감지되지 않았습니다!\n계속하려면 디스크를 넣으세요.</size>", notice.text);
            Assert.Equal(-5, notice.lineSpacing);
        }

        [Fact]
        public void LongerPhrasesAreReplacedBeforeTheShorterOnesInsideThem()
        {
            // "Deaths: 3" also occurs inside "Total Deaths: 12". Replacing the shorter phrase
            // first would leave "Total 사망한 횟수: 12" instead of the expected line. The numbers pass
            // through unchanged.
            Assert.Equal("지금까지 사망한 횟수: 12\n사망한 횟수: 3\n등반 고도: 350미터", WakeText<TextMeshProUGUI>("m3x6", "Total Deaths: 12\nDeaths: 3\nAscent: 350 Meters").text);
        }

        [Fact]
        public void WorldSignsTakeTheirFontAndText()
        {
            // The name "m3x6wk Pagetext" selects the separate page font galmuri7PageFont, not
            // galmuri7TMPFont.
            TextMeshPro page = WakeText<TextMeshPro>("m3x6wk Pagetext", "Hammer\nThis!");
            Assert.Same(Plugin.galmuri7PageFont, page.font);
            Assert.Equal("이걸\n망치질해보세요!", page.text);
            Assert.Same(Plugin.generalTMPFont, WakeText<TextMeshPro>("Oswald-VariableFont_wght SDF", "").font);
            Assert.Same(Plugin.galmuri9TMPFont, WakeText<TextMeshPro>("monoclefixed", "").font);
            Assert.Same(Plugin.galmuri7TMPFont, WakeText<TextMeshPro>("m3x6", "").font);
            Assert.Same(Plugin.dunggeunmoTMPFont, WakeText<TextMeshPro>("ChicagoFLF", "").font);
            Assert.Same(Plugin.generalPixelTMPFont, WakeText<TextMeshPro>("Arial", "").font);
        }

        [Fact]
        public void AWorldSignWithNoFontIsNotTranslated()
        {
            // Without a font the sign keeps its English text, so translation here depends on a
            // font being present.
            TextMeshPro sign = WakeText<TextMeshPro>(null, "YOU DID IT!");
            Assert.Null(sign.font);
            Assert.Equal("YOU DID IT!", sign.text);
        }

        [Fact]
        public void LegacyLabelsAreTranslatedOnceWhenTracked()
        {
            // The label starts with rich text off. The expected size tag only renders because
            // supportRichText ends up true.
            Text label = Host.Wake<Text>("Button", t =>
            {
                t.font = new Font { name = "monoclefixed" };
                t.text = "OK";
                t.supportRichText = false;
            });
            Assert.Equal("<size=10>확인</size>", label.text);
            Assert.True(label.supportRichText);
            Assert.Same(Plugin.galmuri9Font, label.font);

            // Deactivating and reactivating the object runs its enable handling again, and the
            // label must still hold galmuri9Font afterwards.
            label.gameObject.SetActive(false);
            label.gameObject.SetActive(true);
            Assert.Same(Plugin.galmuri9Font, label.font);
        }

        [Fact]
        public void TheEraseDisksDialogTurnsKorean()
        {
            Message dialog = new GameObject("Message").AddComponent<Message>();
            dialog.textObject = Host.Label("This will erase all data on these disks. Proceed?");
            dialog.closeText = Host.Label("Proceed");
            dialog.optionAText = Host.Label("Close");
            // Start is sent only after all three labels are assigned, so the dialog sees every
            // label when it runs.
            dialog.gameObject.SendMessage("Start");
            Assert.Equal("<size=10>이 작업은 이 디스크에 저장된 모든 데이터를 삭제합니다. 계속하시겠습니까?</size>", dialog.textObject.text);
            Assert.Equal("<size=10>계속하기</size>", dialog.closeText.text);
            Assert.Equal("<size=10>닫기</size>", dialog.optionAText.text);
        }

        [Fact]
        public void AnimatedTextIsTranslatedInTheComponentAndTextFull()
        {
            GameObject title = new GameObject("Title");
            // The leading noparse pair must survive unchanged in both textFull and the TMP
            // component's text.
            title.AddComponent<TMP_Text>().text = "<noparse></noparse>YOU DIED";
            TextAnimator_TMP animator = title.AddComponent<TextAnimator_TMP>();
            animator.SetTextToSource();
            Assert.Equal("<noparse></noparse>사망했습니다", animator.textFull);
            Assert.Equal("<noparse></noparse>사망했습니다", animator.TMProComponent.text);
        }

        [Fact]
        public void TooltipMarginIsWidened()
        {
            Tooltip_Manager manager = new GameObject("Tooltips").AddComponent<Tooltip_Manager>();
            manager.tipText = Host.Label("");
            manager.gameObject.SendMessage("Start");
            // After Start the margin must be (1, 0, 1, 1).
            Assert.Equal(new Vector4(1, 0, 1, 1), manager.tipText.margin);
        }

        [Fact]
        public void GameModeLabelsTurnKorean()
        {
            UI_GamemodeText modeText = Host.Wake<UI_GamemodeText>("Mode", m =>
            {
                m.gameObject.AddComponent<TMP_Text>().text = "Endless Silos";
                m.append = "Mode:";
            });
            // The prefix and the mode name are translated separately. The text is then reset to a
            // Korean prefix with an English mode, so Refresh must translate only the remaining
            // part.
            Assert.Equal("모드:", modeText.append);
            Assert.Equal("끝없는 저장고", modeText.GetComponent<TMP_Text>().text);
            modeText.GetComponent<TMP_Text>().text = "모드: Campaign";
            modeText.Refresh();
            Assert.Equal("모드: 캠페인", modeText.GetComponent<TMP_Text>().text);

            UI_Gamemode_Button button = new GameObject("Button").AddComponent<UI_Gamemode_Button>();
            button.title = Host.Label("");
            button.Initialize("Endless Habitation");
            Assert.Equal("끝없는 거주 구역", button.title.text);
        }

        /// <summary>
        /// Creates a hint and injects its text component into the field "text" via Host.Set. It
        /// then sets forceSchemeName and calls ReloadText so the hint builds its text from these
        /// values.
        /// </summary>
        private static UI_TextHints Hint(string name, string text, string forceSchemeName)
        {
            UI_TextHints hint = new GameObject(name).AddComponent<UI_TextHints>();
            Host.Set(hint, "text", Host.Label(text));
            hint.forceSchemeName = forceSchemeName;
            hint.ReloadText();
            return hint;
        }

        [Fact]
        public void TutorialHintsTurnKoreanWithTheCurrentKeys()
        {
            TMP_Text text = Host.Get<TMP_Text>(Hint("Tut-Basic", "BASIC MOVEMENT\n{Move} to move", ""), "text");
            // The expected text has more lines than the input, including the jump line. So the
            // whole hint is replaced by its Korean version, and with an empty forced scheme the
            // placeholders become names such as move-key.
            Assert.StartsWith("<color=\"yellow\"><size=\"2.3\">기본 움직임</color></size>\nmove-key로 이동합니다\njump-key로 점프합니다", text.text);
        }

        [Fact]
        public void AForcedSchemeWinsAndAHintIsFoundByItsHeading()
        {
            // With "Gamepad" forced, the inventory key shows as inventory-button. The hint must be
            // recognized from its "ITEMS & YOUR INVENTORY" heading.
            TMP_Text text = Host.Get<TMP_Text>(Hint("Hint-7", "ITEMS & YOUR INVENTORY\nPress {Inventory}", "Gamepad"), "text");
            Assert.StartsWith("<color=\"yellow\"><size=\"2.3\">아이템 및 당신의 인벤토리</color></size>", text.text);
            Assert.Contains("inventory-button을 눌러 인벤토리를 열고", text.text);
        }

        private static UT_TextScrawl Scrawl(string name)
        {
            GameObject shown = new GameObject(name);
            shown.AddComponent<TMP_Text>();
            shown.AddComponent<TextAnimator_TMP>();
            shown.AddComponent<RectTransform>().sizeDelta = new Vector2(300, 40);
            UT_TextScrawl scrawl = new GameObject("Scrawl").AddComponent<UT_TextScrawl>();
            scrawl.typewriter = shown.AddComponent<TypewriterCore>();
            scrawl.gameObject.SendMessage("Start");
            return scrawl;
        }

        [Fact]
        public void ScrawledMessagesShowInKoreanAndTheHighScoreIsWidened()
        {
            UT_TextScrawl scrawl = Scrawl("High Score");
            // A shown object named "High Score" is widened from 300 to 550, while the "Lives" test
            // below expects 300 to stay.
            Assert.Equal(new Vector2(550, 40), scrawl.typewriter.GetComponent<RectTransform>().sizeDelta);
            // The leading color markup stays, and only the word after it is translated.
            scrawl.ShowText("<color=red>ASCEND");
            Assert.Equal("<color=red>오르세요", scrawl.typewriter.TextAnimator.textFull);
            scrawl.ShowText("BEST ASCENT - 120 METERS AT 1.5 M/S");
            // The values 120 and 1.5 carry over into a reordered Korean sentence.
            Assert.Equal("최고의 등반 - 120 미터를 초당 1.5 미터의 속도로 올랐습니다", scrawl.typewriter.TextAnimator.TMProComponent.text);
        }

        [Fact]
        public void NoLivesIsReplacedBeforeLivesAndOnlyTheHighScoreIsWidened()
        {
            UT_TextScrawl scrawl = Scrawl("Lives");
            Assert.Equal(new Vector2(300, 40), scrawl.typewriter.GetComponent<RectTransform>().sizeDelta);
            // "Lives Remaining." occurs inside "No Lives Remaining.", so the full phrase must
            // match first. The later "2 Lives Remaining." keeps its count of 2.
            scrawl.ShowText("No Lives Remaining.");
            Assert.Equal("남은 목숨이 없습니다.", scrawl.typewriter.TextAnimator.textFull);
            scrawl.ShowText("2 Lives Remaining.");
            Assert.Equal("2번 남았습니다.", scrawl.typewriter.TextAnimator.textFull);
        }
    }
}
