/*
 * Plugin entry point for a Korean localization mod. Awake creates the logger, loads fonts, text
 * and sprites from an asset bundle into static fields, runs TextureReplacer.Setup, enables Hangul
 * line breaking in TextMeshPro, and applies the Harmony patches last. Other code reads the assets
 * through these static fields. TranslateText is the shared helper for legacy UI Text: it maps
 * known English labels to Korean and then swaps the component's font according to the font it had
 * before.
 */
using System;
using System.IO;
using System.Reflection;
using BepInEx;
using BepInEx.Logging;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using HarmonyLib;


namespace WKorean
{
    [BepInPlugin(modGUID, modName, modVersion)]
    public partial class Plugin : BaseUnityPlugin
    {
        private const string modGUID = "ExampleAuthor.WKorean";
        private const string modName = "WKorean";
        private const string modVersion = "1.0.5";
        /// <summary>
        /// The Harmony instance uses the mod GUID as its id, which identifies the patches it
        /// applies.
        /// </summary>
        private readonly Harmony harmony = new Harmony(Plugin.modGUID);
        /// <summary>
        /// Set only by the first Awake, so a second instance does not replace it.
        /// </summary>
        private static Plugin Instance;
        public static ManualLogSource mls;
        public static AssetBundle Bundle; // 우리가 만드는 에셋번들

        /// <summary>
        /// Most fonts come in pairs, a TextMeshPro asset and a legacy Font. TranslateText reads
        /// only the legacy Font fields.
        /// </summary>
        public static TMP_FontAsset generalTMPFont;
        public static Font generalFont;

        public static TMP_FontAsset generalPixelTMPFont;
        public static Font generalPixelFont;

        public static TMP_FontAsset galmuri7TMPFont;
        public static TMP_FontAsset galmuri7PageFont;
        public static Font galmuri7Font;

        public static TMP_FontAsset galmuri9TMPFont;
        public static Font galmuri9Font;

        public static TMP_FontAsset morris9TMPFont;
        public static Font morris9Font;

        public static TMP_FontAsset dunggeunmoTMPFont;
        public static Font dunggeunmoFont;

        public static TextAsset koreanSubtitle;
        public static TextAsset sbmailsave_a_abc;
        public static TextAsset logdata_abc;

        public static Sprite osSave05;
        public static Sprite osSave15;
        public static Sprite osSave16;
        public static Sprite osSave17;
        public static Sprite osSave18;
        public static Sprite osSave19;
        public static Sprite osSave20;
        public static Sprite osSave21;
        public static Sprite osSave25;

        /// <summary>
        /// Holds Info.Location, the path of the plugin file itself. LoadAssets takes its directory
        /// to find the bundle.
        /// </summary>
        public static string PluginDirectory;

        private void Awake()
        {
            // The log source is created first because the LoadAssets error path writes to it.
            Plugin.mls = BepInEx.Logging.Logger.CreateLogSource(Plugin.modGUID);
            if (Plugin.Instance == null)
            {
                Plugin.Instance = this;
            }

            PluginDirectory = base.Info.Location;
            // Assets load before TextureReplacer.Setup and ApplyPatches, so the static fields are
            // set before either of those runs.
            LoadAssets();

            TextureReplacer.Setup();

            Plugin.mls.LogInfo("WKorean is loaded");

            // Tells TextMeshPro to break Korean lines at spaces between words instead of between
            // any two syllables.
            TMP_Settings.useModernHangulLineBreakingRules = true;

            // Patching comes last, after the assets and settings above are in place.
            ApplyPatches();
        }
    
        private void LoadAssets()
        {
            try
            {
                // The bundle file named wkorean is expected in the same folder as the plugin file.
                Plugin.Bundle = AssetBundle.LoadFromFile(Path.Combine(Path.GetDirectoryName(Plugin.PluginDirectory), "wkorean"));
            }
            catch (Exception ex)
            {
                Plugin.mls.LogError("Couldn't load asset bundle: " + ex.Message);
                // If opening the bundle throws, no asset is loaded and every asset field stays
                // null.
                return;
            }

            // One try covers all loads. An exception part-way stops the rest, so fields loaded
            // earlier keep their values and later ones stay null.
            try
            {
                generalTMPFont = Bundle.LoadAsset<TMP_FontAsset>("NotoSansCJKkr-Bold.asset");
                generalFont = Bundle.LoadAsset<Font>("NotoSansCJKkr-Bold.ttf");

                generalPixelTMPFont = Bundle.LoadAsset<TMP_FontAsset>("SLEIGothicTTF.asset");
                generalPixelFont = Bundle.LoadAsset<Font>("SLEIGothicTTF.ttf");

                galmuri7TMPFont = Bundle.LoadAsset<TMP_FontAsset>("Galmuri7.asset");
                galmuri7PageFont = Bundle.LoadAsset<TMP_FontAsset>("Galmuri7Page.asset");
                galmuri7Font = Bundle.LoadAsset<Font>("Galmuri7.ttf");

                galmuri9TMPFont = Bundle.LoadAsset<TMP_FontAsset>("Galmuri9.asset");
                galmuri9Font = Bundle.LoadAsset<Font>("Galmuri9.ttf");

                morris9Font = Bundle.LoadAsset<Font>("Morris9.ttf");

                dunggeunmoTMPFont = Bundle.LoadAsset<TMP_FontAsset>("NeoDunggeunmoPro.asset");
                dunggeunmoFont = Bundle.LoadAsset<Font>("NeoDunggeunmoPro.ttf");

                koreanSubtitle = Bundle.LoadAsset<TextAsset>("ko.txt");

                sbmailsave_a_abc = Bundle.LoadAsset<TextAsset>("sbmailsave-a.abc.txt");
                logdata_abc = Bundle.LoadAsset<TextAsset>("logdata.abc.txt");

                osSave05 = Bundle.LoadAsset<Sprite>("OS_Save_MS_05.png");
                osSave15 = Bundle.LoadAsset<Sprite>("OS_Save_MS_15.png");
                osSave16 = Bundle.LoadAsset<Sprite>("OS_Save_MS_16.png");
                osSave17 = Bundle.LoadAsset<Sprite>("OS_Save_MS_17.png");
                osSave18 = Bundle.LoadAsset<Sprite>("OS_Save_MS_18.png");
                osSave19 = Bundle.LoadAsset<Sprite>("OS_Save_MS_19.png");
                osSave20 = Bundle.LoadAsset<Sprite>("OS_Save_MS_20.png");
                osSave21 = Bundle.LoadAsset<Sprite>("OS_Save_MS_21.png");
                osSave25 = Bundle.LoadAsset<Sprite>("OS_Save_MS_25.png");




                // This uses the plugin's own BepInEx logger, not the shared mls source.
                base.Logger.LogInfo("Successfully loaded assets!");
            }
            catch (Exception ex)
            {
                base.Logger.LogError("Couldn't load assets: " + ex.Message);
            }
        }


        /// <summary>
        /// Translates a legacy Text in place and switches it to a Korean-capable font. A null
        /// component or a component with no font is left untouched. Otherwise the font swap always
        /// runs, even when the label is not recognized.
        /// </summary>
        public static void TranslateText(Text text)
        {
            if (text == null) return;
            if (text.font == null) return;
            #region 단어 번역 
            // Matching is on the whole, exact string, so "OK" and "Ok" need separate cases.
            switch (text.text)
            {
                case "Buy":
                    // Rich text is turned on so the size tag is applied instead of shown as
                    // literal characters.
                    text.supportRichText = true;
                    text.text = "<size=12>구매</size>";
                    break;

                case "Current":
                    text.supportRichText = true;
                    text.text = "<size=12>보유 중</size>";
                    break;

                case "Exit":
                    text.supportRichText = true;
                    text.text = "<size=8>나가기</size>";
                    break;

                case "OK":
                    text.supportRichText = true;
                    text.text = "<size=10>확인</size>";
                    break;
                case "Ok":
                    text.supportRichText = true;
                    text.text = "<size=10>확인</size>";
                    break;

                case "Proceed":
                    text.supportRichText = true;
                    text.text = "<size=10>계속하기</size>";
                    break;

                case "Cancel":
                    text.supportRichText = true;
                    text.text = "<size=10>취소</size>";
                    break;
                case "Experimental Perks":
                    text.supportRichText = true;
                    text.text = "<size=10>실험적 특전</size>";
                    break;


                // Cases from here on set no size tag, so the text keeps the component's own font
                // size.
                case "Caution!":
                    text.text = "경고!";
                    break;


                case "Forward":
                    text.text = "앞으로 이동";
                    break;

                case "Backwards":
                    text.text = "뒤로 이동";
                    break;

                case "Left":
                    text.text = "왼쪽으로 이동";
                    break;

                case "Right":
                    text.text = "오른쪽으로 이동";
                    break;

                case "Hand-Left":
                    text.text = "왼손";
                    break;
                case "Hand-Right":
                    text.text = "오른손";
                    break;


                case "Jump":
                    text.text = "점프";
                    break;

                case "Sprint":
                    text.text = "달리기";
                    break;

                case "Crouch":
                    text.text = "웅크리기";
                    break;

                case "Inventory":
                    text.text = "인벤토리";
                    break;

                case "Drop-Left":
                    text.text = "왼손 떨어뜨리기";
                    break;
                case "Drop-Right":
                    text.text = "오른손 떨어뜨리기";
                    break;
                case "Pocket-Left":
                    text.text = "왼쪽 주머니";
                    break;
                case "Pocket-Right":
                    text.text = "오른쪽 주머니";
                    break;

                case "Hand-Swap":
                    text.text = "양 손 아이템 변경";
                    break;

                case "Rotate":
                    text.text = "회전";
                    break;

                case "Reset Bindings":
                    text.text = "조작 초기화";
                    break;

                case "Alt":
                    text.text = "보조";
                    break;

                case "Swap (Alt)":
                    text.text = "변경 (보조)";
                    break;
            }
            #endregion

            #region 폰트 전환
            // The choice reads the original font's name. For example, a label in Oswald becomes
            // generalFont, and monoclefixed becomes galmuri9Font.
            if (text.font.name == "Oswald-VariableFont_wght SDF")
            {
                text.font = generalFont;
            }
            else if (text.font.name == "monoclefixed")
            {
                text.font = galmuri9Font;
            }
            else if (text.font.name == "ChicagoFLF")
            {
                text.font = dunggeunmoFont;
            }
            else
            {
                // Any font not named above, including an unrecognized original font, falls back to
                // generalPixelFont.
                text.font = generalPixelFont;
            }
            #endregion

        }

    }
}
