/*
 * Checks the plugin's start-up. Loading the bundle fills the static Plugin fields, turns on Korean
 * line breaking, logs the expected lines and applies every Harmony patch class; a missing bundle
 * only logs an error; and textures take same-named PNG files when a scene loads. Shared static
 * state, such as Plugin.PluginDirectory or files beside the plugin, is restored in finally blocks.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using WKorean;
using Xunit;

namespace WKorean.Tests
{
    public class PluginTests
    {
        private readonly string log = Host.Load();

        [Fact]
        public void LoadingFillsTheFieldsFromTheBundleAndAppliesEveryPatch()
        {
            Assert.Equal("NotoSansCJKkr-Bold", Plugin.generalTMPFont.name);
            Assert.Equal("Galmuri7Page", Plugin.galmuri7PageFont.name);
            Assert.Equal("NeoDunggeunmoPro", Plugin.dunggeunmoFont.name);
            Assert.Contains("\"language\": \"ko\"", Plugin.koreanSubtitle.text);
            Assert.StartsWith("그레인저 일지", Plugin.sbmailsave_a_abc.text);
            Assert.StartsWith("접근 기록", Plugin.logdata_abc.text);
            Sprite[] scans = { Plugin.osSave05, Plugin.osSave15, Plugin.osSave16, Plugin.osSave17, Plugin.osSave18, Plugin.osSave19, Plugin.osSave20, Plugin.osSave21, Plugin.osSave25 };
            // Each scan must be named "OS_Save_MS_" plus its number, so the nine fields hold the
            // right pictures in this order.
            Assert.Equal(new[] { "05", "15", "16", "17", "18", "19", "20", "21", "25" }, scans.Select(s => s.name.Substring("OS_Save_MS_".Length)));
            Assert.True(TMP_Settings.useModernHangulLineBreakingRules);
            foreach (string line in new[] { "Successfully loaded assets!", "WKorean is loaded", "P-Space Backup 로딩.", "게임 코드 업데이트 성공적으로 완료됨!", "WK Korean Version 1.7.0" })
                Assert.Contains(line, log);

            // Collects the declaring type of every applied prefix and postfix, so any
            // [HarmonyPatch] class other than TextPatch that was never applied fails the check.
            var applied = Harmony.GetAllPatchedMethods().Select(Harmony.GetPatchInfo)
                .SelectMany(info => info.Prefixes.Concat(info.Postfixes)).Select(patch => patch.PatchMethod.DeclaringType).ToList();
            var patchClasses = typeof(Plugin).Assembly.GetTypes().Where(t => t.GetCustomAttributes<HarmonyPatch>().Any() && t.Name != "TextPatch");
            Assert.All(patchClasses, patchClass => Assert.Contains(patchClass, applied));
        }

        [Fact]
        public void WithNoBundleTheErrorIsLoggedAndTheFieldsStay()
        {
            string pluginDirectory = Plugin.PluginDirectory;
            TMP_FontAsset font = Plugin.generalTMPFont;
            Plugin.PluginDirectory = Path.Combine(Path.GetTempPath(), "no-bundle-here", "WKorean.dll");
            try
            {
                // The object is inactive, so adding the plugin does not run its Awake; LoadAssets
                // alone is then called by reflection.
                GameObject sleeping = new GameObject("Plugin");
                sleeping.SetActive(false);
                Plugin plugin = sleeping.AddComponent<Plugin>();
                string output = Host.Capture(() => typeof(Plugin).GetMethod("LoadAssets", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null));
                Assert.Contains("Couldn't load assets", output);
                // The font loaded earlier is still there, so a failed load leaves the fields as
                // they were.
                Assert.Same(font, Plugin.generalTMPFont);
            }
            finally
            {
                Plugin.PluginDirectory = pluginDirectory;
            }
        }

        [Fact]
        public void TexturesTakeThePngOfTheirNameWhenASceneLoads()
        {
            string folder = Path.Combine(Path.GetDirectoryName(Plugin.PluginDirectory), "textures");
            Directory.CreateDirectory(folder);
            try
            {
                byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 32, 0, 0, 0, 16 };
                File.WriteAllBytes(Path.Combine(folder, "UI_Title_Logo.png"), png);
                Texture2D logo = new Texture2D(256, 128) { name = "UI_Title_Logo" };
                Texture2D other = new Texture2D(256, 128) { name = "UI_Other" };

                SceneManager.LoadScene("Main-Menu");

                // Only the texture named like the PNG file takes the file's size; the other keeps
                // its 256×128.
                Assert.Equal((32, 16), (logo.width, logo.height));
                Assert.Equal((256, 128), (other.width, other.height));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
