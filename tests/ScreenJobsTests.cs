/*
 * Checks the plugin's changes to the in-game computer and props: the save page, disk cards and
 * scans, perk shop cards, editable labels, the disk vendor, the leaderboard, desktop files and the
 * disk loading coroutine. Helpers give the OS a Message_Manager, so dialogs can be caught with
 * Host.Posted and read as Message_Packet values. Many expected strings wrap the Korean in size
 * tags. SettingsManager.settings is static and outlives a test, so each test that depends on
 * g_competitive sets it first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OS_Manager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using WKorean;
using Xunit;

namespace WKorean.Tests
{
    public class ScreenJobsTests
    {
        public ScreenJobsTests() => Host.Load();

        private static OS_Manager.OS_Manager Os()
        {
            OS_Manager.OS_Manager os = new GameObject("OS").AddComponent<OS_Manager.OS_Manager>();
            os.messageManager = os.gameObject.AddComponent<Message_Manager>();
            return os;
        }

        private static App_SavePage SavePage(OS_Window window)
        {
            // The floppy label starts at 400×60, empty, with ellipsis overflow. The window is set
            // inside the Host.Wake callback, before the page's Awake is checked.
            return Host.Wake<App_SavePage>("SavePage", page =>
            {
                page.floppyText = Host.Wake<TextMeshProUGUI>("Floppy", t =>
                {
                    t.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 60);
                    t.text = "";
                    t.overflowMode = TextOverflowModes.Ellipsis;
                });
                Host.Set(page, "window", window);
            });
        }

        private static OS_Window Window()
        {
            OS_Window window = new GameObject("Window").AddComponent<OS_Window>();
            Host.Set(window, "os", Os());
            return window;
        }

        [Fact]
        public void TheSavePageTurnsKorean()
        {
            App_SavePage page = SavePage(Window());
            // After Awake the label is 1700 wide, never wraps, and may overflow instead of ending
            // in an ellipsis.
            Assert.Equal(new Vector2(1700, 60), page.floppyText.GetComponent<RectTransform>().sizeDelta);
            Assert.False(page.floppyText.enableWordWrapping);
            Assert.Equal(TextOverflowModes.Overflow, page.floppyText.overflowMode);

            App_SavePage_DiskCard card = new GameObject("Card").AddComponent<App_SavePage_DiskCard>();
            card.text = Host.Label("Granger Logs\nCapacity: 2x");
            Host.Get<List<App_SavePage_DiskCard>>(page, "diskCards").Add(card);
            page.floppyText.text = "<mspace=5>NO BACKUP DATA FOUND</mspace>\n0 SAVES";
            page.UpdateSaveText();
            // The mspace width goes from 5 to 11 along with the translation, and the save count 0
            // is kept.
            Assert.Equal("<mspace=11>백업 데이터가 발견되지 않음</mspace>\n0 저장", page.floppyText.text);
            // Only the second line changes: the disk name stays English and "Capacity" turns
            // Korean behind a size tag that is never closed.
            Assert.Equal("Granger Logs\n<size=10>용량: 2x", card.text.text);

            SettingsManager.settings.g_competitive = true;
            OS_Window window = Host.Get<OS_Window>(page, "window");
            Message_Manager.Message_Packet notice = Assert.Single(Host.Posted(page.CheckIronKnuckle));
            Assert.Equal("현재 아이언 너클 모드로 플레이하고 있습니다. 저장 기능이 비활성화됩니다.", notice.message);
            Assert.Equal(("default", "나가기"), (notice.type, notice.closeText));
            // Delegates are equal only for the same method on the same target, so the exit button
            // must close this page's own window.
            Assert.Equal(window.CloseApp, notice.closeFunction);
        }

        [Fact]
        public void NoIronKnuckleNoticeWhenNotCompetitiveOrWithNoWindow()
        {
            SettingsManager.settings.g_competitive = false;
            Assert.Empty(Host.Posted(SavePage(Window()).CheckIronKnuckle));
            SettingsManager.settings.g_competitive = true;
            // With no window, nothing is posted, even in competitive mode.
            Assert.Empty(Host.Posted(SavePage(null).CheckIronKnuckle));
        }

        [Fact]
        public void SaveDiskCardsAreLabelledInKorean()
        {
            App_SavePage_DiskCard card = new GameObject("Card").AddComponent<App_SavePage_DiskCard>();
            card.text = Host.Label("");
            card.Initialize("Untitled Disk", 3);
            // The name is translated but "Capacity" stays English, unlike on the save page, and
            // the size tag opens before the name.
            Assert.Equal("<size=10>이름없는 디스크\nCapacity: 3x", card.text.text);
        }

        [Fact]
        public void SaveScanPicturesLandAtTheirIndicesOnly()
        {
            App_SavePage_Scan scan = new GameObject("Scan").AddComponent<App_SavePage_Scan>();
            // The array is cloned so the original sprites stay for comparison. Each bundled scan
            // lands at its number minus one, osSave05 at index 4 and osSave25 at 24; every other
            // index must keep the very same sprite.
            Sprite[] original = Enumerable.Range(0, 26).Select(i => new Sprite { name = "scan" + i }).ToArray();
            scan.sprites = (Sprite[])original.Clone();
            scan.gameObject.SendMessage("Start");
            Sprite[] replaced = { Plugin.osSave05, Plugin.osSave15, Plugin.osSave16, Plugin.osSave17, Plugin.osSave18, Plugin.osSave19, Plugin.osSave20, Plugin.osSave21, Plugin.osSave25 };
            int[] indices = { 4, 14, 15, 16, 17, 18, 19, 20, 24 };
            for (int i = 0; i < original.Length; i++)
                Assert.Same(indices.Contains(i) ? replaced[System.Array.IndexOf(indices, i)] : original[i], scan.sprites[i]);
        }

        [Fact]
        public void PerkShopCardsShowThePerk()
        {
            App_PerkPage_Card card = new GameObject("PerkCard").AddComponent<App_PerkPage_Card>();
            card.costText = Host.Label("12");
            Host.Set(card, "titleText", Host.Label(""));
            Tooltip tooltip = card.gameObject.AddComponent<Tooltip>();
            Host.Set(card, "tooltip", tooltip);
            // CheckCost runs before Initialize. Afterwards the cost and the title are both wrapped
            // in size 10, and the custom perk's Korean title passes through unchanged.
            card.CheckCost();
            card.Initialize(new Perk { name = "Perk_Custom", title = "장갑판", description = "피해 감소" });
            Assert.Equal("<size=10>12</size>", card.costText.text);
            Assert.Equal("<size=10>장갑판</size>", Host.Get<TMP_Text>(card, "titleText").text);
            // The tip is rebuilt from the title and a grey description, whereas Initialize itself
            // sets only the description.
            Assert.Equal("<size=10>장갑판\n<color=\"grey\">피해 감소</color></size>", tooltip.tip);
        }

        [Fact]
        public void EditableDiskLabelsTurnKorean()
        {
            Changeable_Text label = new GameObject("DiskLabel").AddComponent<Changeable_Text>();
            InputField field = label.gameObject.AddComponent<InputField>();
            field.textComponent = label.gameObject.AddComponent<Text>();
            field.text = "Biological Backup";
            field.characterLimit = 16;
            Host.Set(label, "inputField", field);
            label.gameObject.SendMessage("Start");
            Assert.Equal("<size=8>생체 백업</size>", field.text);
            Assert.Equal("<size=8>생체 백업</size>", field.textComponent.text);
            // Both the field and its text component get the tagged Korean, and the limit of 16
            // becomes 0, which InputField treats as no limit.
            Assert.Equal(0, field.characterLimit);
        }

        private static ENV_Vendor_Disk Vendor(out TMP_Text costText)
        {
            ENV_Vendor_Disk vendor = new GameObject("Vendor").AddComponent<ENV_Vendor_Disk>();
            costText = Host.Label("Cost: 5\nBank: 20");
            Host.Set(vendor, "costText", costText);
            return vendor;
        }

        [Fact]
        public void TheDiskVendorTurnsKorean()
        {
            ENV_Vendor_Disk vendor = Vendor(out TMP_Text costText);
            vendor.gameObject.SendMessage("Start");
            // The size tag here is 0.7 and left open, while the thank-you line after Purchase uses
            // 1 and is closed.
            Assert.Equal("<size=0.7>가격: 5\n잔액: 20", costText.text);
            vendor.Purchase();
            Assert.Equal("<size=1>구매해 주셔서 감사합니다</size>", costText.text);
        }

        [Fact]
        public void TheThankYouLineAlsoTurnsKoreanWhenRoachesAreChecked()
        {
            ENV_Vendor_Disk vendor = Vendor(out TMP_Text costText);
            costText.text = "THANK YOU FOR YOUR PURCHASE";
            // CheckRoaches rewrites whichever of the two English texts the label holds at the
            // time.
            vendor.CheckRoaches();
            Assert.Equal("<size=1>구매해 주셔서 감사합니다</size>", costText.text);
            costText.text = "Cost: 7\nBank: 1";
            vendor.CheckRoaches();
            Assert.Equal("<size=0.7>가격: 7\n잔액: 1", costText.text);
        }

        [Fact]
        public void TheLeaderboardScoreTypeTurnsKorean()
        {
            Leaderboard_Panel panel = new GameObject("Leaderboard").AddComponent<Leaderboard_Panel>();
            panel.scoreTypeText = Host.Label("Best Time");
            panel.Refresh();
            // Only "Time" is translated; "Best" stays English.
            Assert.Equal("Best 시간", panel.scoreTypeText.text);
        }

        private static OS_File File(string itemName)
        {
            OS_File file = new GameObject("File").AddComponent<OS_File>();
            file.itemName = itemName;
            file.nameText = file.gameObject.AddComponent<InputField>();
            file.nameText.textComponent = file.gameObject.AddComponent<Text>();
            // Rich text starts off; the file test expects it on afterwards, so the size tags act
            // as markup.
            file.nameText.textComponent.supportRichText = false;
            file.Initialize(new OS_Filesystem.FileInfo { name = itemName }, new OS_Folder(), Os());
            return file;
        }

        [Fact]
        public void DesktopFileNamesTurnKorean()
        {
            OS_File perks = File("Perks & Upgrades");
            Assert.Equal("<size=10>특전 및 업그레이드</size>", perks.nameText.text);
            Assert.True(perks.nameText.textComponent.supportRichText);
        }

        [Fact]
        public void RenamesComeBeforeInitializeAndTheUntitledDiskAfter()
        {
            // A known name is already rewritten with size tags when Initialize runs. An empty name
            // only becomes "Untitled Disk" inside Initialize and is translated after it, untagged
            // in itemName but tagged on screen.
            Assert.Equal("<size=10>생체 백업</size>", File("Biological Backup").itemName);
            OS_File untitled = File("");
            Assert.Equal("이름없는 디스크", untitled.itemName);
            Assert.Equal("<size=10>이름없는 디스크</size>", untitled.nameText.text);
        }

        [Fact]
        public void DiskLoadingShowsKoreanDialogsAndBuildsTheDisk()
        {
            DiskController disks = new GameObject("Disks").AddComponent<DiskController>();
            OS_Manager.OS_Manager os = Os();
            Host.Set(disks, "os", os);
            IEnumerator sequence = disks.DiskLoadSequence();

            // The first step yields a delay and locks the OS; a second sequence started meanwhile
            // ends at once.
            Assert.True(sequence.MoveNext());
            Assert.IsType<WaitForSeconds>(sequence.Current);
            Assert.False(os.interactable);
            Assert.False(disks.DiskLoadSequence().MoveNext());

            // The second step posts the loading dialog and plays the floppy sound; the third
            // yields again with no disk marked loaded yet.
            Message_Manager.Message_Packet loading = Assert.Single(Host.Posted(() => Assert.True(sequence.MoveNext())));
            Assert.Equal(("loading", "<size=10>새 디스크를 찾았습니다. 불러오는 중..</size>"), (loading.type, loading.message));
            Assert.Equal("os:floppy-load", OS_Manager.OS_Manager.soundPlayer.lastPlayed);
            Assert.True(sequence.MoveNext());
            Assert.False(disks.newDiskLoaded);

            // Destroying the loading dialog lets the sequence end: it posts the connected notice,
            // unlocks the OS, marks the disk loaded and clears the private isLoadingDisks flag.
            Object.Destroy(Resources.FindObjectsOfTypeAll<Message_Manager.Message>().Single(m => m.packet == loading));
            Message_Manager.Message_Packet connected = Assert.Single(Host.Posted(() => Assert.False(sequence.MoveNext())));
            Assert.Equal("<size=10>데스크톱에 디스크가 연결되었습니다.</size>", connected.message);
            Assert.True(os.interactable);
            Assert.True(disks.newDiskLoaded);
            Assert.False(Host.Get<bool>(disks, "isLoadingDisks"));
        }
    }
}
