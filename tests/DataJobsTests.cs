/*
 * Checks that the plugin turns the game's English data and labels into Korean when the game uses
 * them. Each test builds only the objects that a hooked game method reads, fills private members
 * by name through Host.Set and Host.Get, triggers the method directly or by SendMessage, and
 * compares the strings. The game methods called here at most store or write English, so every
 * Korean value comes from the plugin. Several tests also pin down what must stay untouched, such
 * as unknown tips, notes and page titles.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using WKorean;
using Xunit;

namespace WKorean.Tests
{
    public class DataJobsTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so Host.Load runs before each one.
        /// </summary>
        public DataJobsTests() => Host.Load();

        [Fact]
        public void PerksDisksAndDiskFilesTurnKorean()
        {
            Perk perk = new Perk { name = "Perk_T1_BackStrengtheners", title = "Back Strengtheners", description = "+3 inventory slots." };
            OS_DiskData disk = new OS_DiskData { diskName = "Granger Logs" };
            // Only the first file is expected to be renamed. The two Interlude2 logs must both get
            // the very same logdata_abc asset, which Assert.Same checks by reference.
            foreach (string file in new[] { "DISK_GrangerNotes-01", "DISK_Interlude2-AccessLog", "DISK_Interlude2-CraneLog" })
                disk.files.Add(new OS_Filesystem.FileInfo { name = file });
            CL_AssetManager assets = new GameObject("AssetManager").AddComponent<CL_AssetManager>();
            // Relies on Host.Get returning the manager's own private list, so this Add is what
            // Initialize later finds.
            Host.Get<List<CL_AssetManager.WKDatabaseHolder>>(assets, "databases").Add(new CL_AssetManager.WKDatabaseHolder
            {
                database = new WKAssetDatabase { perkAssets = { perk }, diskData = { disk } }
            });

            // Initialize has an empty body, so every change asserted below comes from the plugin.
            assets.Initialize();

            Assert.Equal(("등 근력 강화", "아이템 수용량이 3 증가합니다."), (perk.title, perk.description));
            Assert.Equal("그랜저 로그", disk.diskName);
            Assert.Equal("그레인저 일지", disk.files[0].name);
            Assert.Same(Plugin.sbmailsave_a_abc, disk.files[0].textAssetData);
            Assert.Same(Plugin.logdata_abc, disk.files[1].textAssetData);
            Assert.Same(Plugin.logdata_abc, disk.files[2].textAssetData);
        }

        [Fact]
        public void TheDeathScreenTurnsKorean()
        {
            CL_GameManager game = new GameObject("GameManager").AddComponent<CL_GameManager>();
            game.generalTips = new TipList { tips = { "Tip: Don't get eaten.", "Tip: Unheard of." } };
            game.deathTypes.Add(new CL_GameManager.DeathType { name = "steam", deathText = "boiled alive" });
            game.Die();
            // Only the first tip has a Korean counterpart; a tip without one is kept as written.
            Assert.Equal(new[] { "팁: 먹히지 마세요.", "Tip: Unheard of." }, game.generalTips.tips);
            Assert.Equal("산 채로 삶아졌습니다", game.deathTypes[0].deathText);
        }

        /// <summary>
        /// With ascent 120 and rate 1.5 the tests expect a score of 180, which is 120 × 1.5. The
        /// high score line then shows the larger of 180 and previousHighScore. SendMessage reaches
        /// the private Update by name.
        /// </summary>
        private static CL_GameManager Scoring(float previousHighScore)
        {
            CL_GameManager game = new GameObject("GameManager").AddComponent<CL_GameManager>();
            game.uiMan = new GameObject("UI").AddComponent<CL_UIManager>();
            game.uiMan.scoreTracker = Host.Label("Score: 0");
            game.uiMan.ascentTracker = Host.Label("Ascent: 0");
            game.uiMan.ascentRateTracker = Host.Label("Ascent Rate: 0");
            game.uiMan.highScoreTracker = Host.Label("High Score: 0");
            game.uiMan.scoreTitle = Host.Label("HIGH SCORE");
            Host.Set(game, "previousHighScore", previousHighScore);
            Host.Set(game, "playerAscent", 120f);
            Host.Set(game, "ascentRate", 1.5f);
            game.gameObject.SendMessage("Update");
            return game;
        }

        [Fact]
        public void TheScoreHudShowsKoreanLabels()
        {
            CL_UIManager ui = Scoring(100).uiMan;
            Assert.Equal("점수: 180", ui.scoreTracker.text);
            Assert.Equal("등반 고도: 120", ui.ascentTracker.text);
            Assert.Equal("등반 속도: 1.5", ui.ascentRateTracker.text);
            Assert.Equal("최고 점수: 180", ui.highScoreTracker.text);
        }

        [Fact]
        public void TheHighScoreIsTheGreaterAndItsTitleOnlyExactlyHighScore()
        {
            // With 500 stored, the high score stays 500 rather than this run's 180. Afterwards the
            // title is rewritten only while it reads exactly "HIGH SCORE".
            CL_GameManager game = Scoring(500);
            Assert.Equal("최고 점수: 500", game.uiMan.highScoreTracker.text);
            game.EndGameStatUpdate();
            Assert.Equal("최고 점수 달성", game.uiMan.scoreTitle.text);
            game.uiMan.scoreTitle.text = "HIGH SCORE!";
            game.EndGameStatUpdate();
            Assert.Equal("HIGH SCORE!", game.uiMan.scoreTitle.text);
        }

        [Fact]
        public void SubtitlesAreReadFromTheBundle()
        {
            // Adding the component runs its Awake, after which the current table must be the
            // Korean one.
            new GameObject("Localization").AddComponent<CL_LocalizationManager>();
            Assert.Equal("ko", CL_LocalizationManager.currentLocalization.language);
            Assert.Equal("계속 오르십시오.", CL_LocalizationManager.currentLocalization.subtitles["announcer_ascend"]);
        }

        /// <summary>
        /// Initialize only stores the item, so the label can lose "(blank)" only through the
        /// plugin.
        /// </summary>
        private static TMP_Text Note(Item item)
        {
            HandItem_Note note = new GameObject("Note").AddComponent<HandItem_Note>();
            Host.Set(note, "text", Host.Label("(blank)"));
            note.Initialize(item);
            return Host.Get<TMP_Text>(note, "text");
        }

        [Fact]
        public void KnownNotesTurnKorean()
        {
            // The Korean starts with a newline that the English lacks, so a known note is replaced
            // whole, not word by word.
            Assert.Equal("\n여기 대체 뭐 하는 데야?\n이거.. 살아있는 건가?", Note(new Item { data = { "What the hell is this place?\nIs it... alive?" } }).text);
        }

        [Fact]
        public void TheFirstKnownFragmentWinsAndOtherNotesStay()
        {
            Assert.StartsWith("연구 기록 [05/11/2015]", Note(new Item { data = { "Research Record [05/11/2015]\nIf anyone is reading this" } }).text);
            // An unknown note shows its own data, while an item with no data leaves the label's
            // earlier text.
            Assert.Equal("A grocery list", Note(new Item { data = { "A grocery list" } }).text);
            Assert.Equal("(blank)", Note(new Item()).text);
        }

        [Fact]
        public void LevelIntroTitlesTurnKorean()
        {
            M_Region region = new M_Region { introText = "The Chimney" };
            M_Subregion subRegion = new M_Subregion { introText = "Lost Pier" };
            // The level gets the same region objects that the assertions read, so the translation
            // happens in place on them.
            Host.Wake<M_Level>("Level", level =>
            {
                Host.Set(level, "region", region);
                Host.Set(level, "subRegion", subRegion);
            });
            Assert.Equal(("굴뚝", "잃어버린 부두"), (region.introText, subRegion.introText));
        }

        private static ProgressionUnlock Unlock(string logDescription)
        {
            CL_ProgressionManager progression = new GameObject("Progression").AddComponent<CL_ProgressionManager>();
            progression.unlockList.Add(new ProgressionUnlock { unlockTitle = "New Research", unlockLogDescription = logDescription, unlockDescription = "Unlocks content" });
            progression.Initialize();
            return progression.unlockList[0];
        }

        [Fact]
        public void ProgressionUnlocksTurnKorean()
        {
            ProgressionUnlock unlock = Unlock("Tier 2 Perks");
            // The generic "Unlocks content" is worded after the log description, which here names
            // perks.
            Assert.Equal(("새로운 연구 발견", "티어 2 특전", "특전이 잠금 해제됩니다"), (unlock.unlockTitle, unlock.unlockLogDescription, unlock.unlockDescription));

            UI_ProgressionPopup popup = new GameObject("Popup").AddComponent<UI_ProgressionPopup>();
            popup.text = Host.Label("");
            popup.UpdateInformation(new Sprite(), unlock.unlockTitle, unlock.unlockDescription);
            Assert.Equal("잠금 해제됨: 새로운 연구 발견\n특전이 잠금 해제됩니다", popup.text.text);
        }

        [Fact]
        public void TierChainOrderAndRestockTitles()
        {
            ProgressionUnlock deep = Unlock("Deep Storage Tier 1 (Silos Tier)");
            // "(Silos Tier)" stays English, so only listed phrases are rewritten, not every
            // "Tier". The description now names deep storage content.
            Assert.Equal("심층 저장고 티어 1 (Silos Tier)", deep.unlockLogDescription);
            Assert.Equal("새로운 심층 저장고 콘텐츠가 잠금 해제됩니다", deep.unlockDescription);
            Assert.Equal("약 입고", Unlock("Restock Pills").unlockTitle);
            // For "Restock Grubs" the title and the log description turn into different Korean
            // texts.
            Assert.Equal(("자판기 입고", "그럽 입고"), (Unlock("Restock Grubs").unlockTitle, Unlock("Restock Grubs").unlockLogDescription));
        }

        [Fact]
        public void LogbookPageTitlesTurnKorean()
        {
            UI_PageHolder holder = new GameObject("Logbook").AddComponent<UI_PageHolder>();
            foreach (string title in new[] { "Regions", "Items", "Perks", "Notes" })
                holder.pages.Add(new UI_Page { title = title });
            // "Notes" has no translation and must stay English.
            holder.gameObject.SendMessage("Start");
            Assert.Equal(new[] { "지역", "아이템", "특전", "Notes" }, holder.pages.ConvertAll(p => p.title));
        }

        [Fact]
        public void StatsTurnKoreanLongLabelsFirst()
        {
            UT_StatText stats = new GameObject("Stats").AddComponent<UT_StatText>();
            // "Score: 12" also matches inside "Best Score: 900", so "Best Score" has to be
            // rewritten first; the other order would give "Best 점수: 900".
            Host.Set(stats, "text", Host.Label("Best Score: 900\nScore: 12\nTotal Playtime: 1D: 2H: 3M: 4S:\nPitons Placed: 5"));
            stats.RefreshText();
            Assert.Equal("최고 점수: 900\n점수: 12\n플레이 시간: 1일: 2시: 3분: 4초:\n설치한 피톤의 수: 5", Host.Get<TMP_Text>(stats, "text").text);
        }
    }
}
