/*
 * Drives the menu through the inherited Game harness. Each test calls launch, acts through Host
 * clicks and waits, then checks the stored list from songs(), GameStats values, on-screen text
 * found by path, and lines written to log. Tests that launch twice check what survives a relaunch,
 * such as the stored catalogue and the sound setting. Purchases and downloads are checked for both
 * outcomes: paid and unpaid, succeeded and failed. The two private helpers count a list's rows and
 * turn a title into its index in the stored list, which also serves as the row number in button
 * paths such as "Row 2/Play".
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Enumerating a Transform yields only its direct children, so nested buttons and labels inside
    /// a row are not counted.
    /// </summary>
    private static int rows(string list) { return find(list + "/List").transform.Cast<Transform>().Count(); }

    /// <summary>
    /// Gives -1 when no stored song has that title, which would produce the path "Row -1/Buy".
    /// </summary>
    private static int rowOf(string title) { return songs().FindIndex(s => s.songName == title); }

    [Fact]
    public void FirstLaunchStoresTheCatalogueOnceAndListsIt()
    {
        launch();
        // After the first launch, both the stored list and the Home rows must match the catalogue
        // size exactly.
        int catalogue = CanvasController.getListSong1().Count;
        Assert.Equal(catalogue, songs().Count);
        Assert.Equal(catalogue, rows("Home"));
        Assert.Equal("First Snow", text("Row 0/Title"));
        // The second launch must not store the catalogue again: a duplicate would break the count
        // check, and a repeated id would also break the distinct-id check.
        launch();
        Assert.Equal(catalogue, songs().Count);
        Assert.Equal(catalogue, songs().Select(s => s.id).Distinct().Count());
    }

    /// <summary>
    /// Each case gives a stored version code, the number of songs the upgrade to 30 should add, and
    /// whether the changelog shows. For example, stored 7 expects 8 new songs and the changelog,
    /// while stored 3 expects none and no changelog.
    /// </summary>
    [Theory]
    [InlineData(0, 0, false)]
    [InlineData(3, 0, false)]
    [InlineData(1, 0, true)]
    [InlineData(21, 0, true)]
    [InlineData(7, 8, true)]
    [InlineData(13, 3, true)]
    [InlineData(27, 4, true)]
    public void AnAndroidUpgradeAddsThatVersionsSongsAndShowsTheChangelog(int stored, int added, bool changelog)
    {
        if (stored > 0) launch(mobile: true, versionCode: stored);
        // A stored code of 0 means no earlier launch, so the baseline is the catalogue size that
        // the version 30 launch should store.
        int before = stored > 0 ? songs().Count : CanvasController.getListSong1().Count;
        launch(mobile: true, versionCode: 30);
        Assert.Equal(before + added, songs().Count);
        Assert.Equal(changelog, find("Changelog") != null);
        // Whatever the starting point, the stored version code ends at 30.
        Assert.Equal(30, GameStats.getCurrentVersionCode());
    }

    [Fact]
    public void TabsListAllSongsOnHomeAndOnlyTheUnlockedOnMusic()
    {
        launch();
        Host.click("HomeTab");
        // Clicking Home while it is already shown must not set an animation trigger on the Music
        // tab.
        Assert.Null(find("MusicTab").GetComponent<Animator>().trigger);
        Host.click("MusicTab");
        // Music lists only unlocked songs and replaces the Home list, and Settings shows no
        // scrollbar.
        Assert.Equal(songs().Count(s => s.isUnlock), rows("Music"));
        Assert.Null(find("Home"));
        Host.click("SettingsTab");
        Assert.NotNull(find("Settings/Sound"));
        Assert.Null(find("Scrollbar"));
        Host.click("HomeTab");
        Assert.Equal(songs().Count, rows("Home"));
    }

    [Fact]
    public void PlayingTheBundledSongShowsTheLoadProgressThenThePlayScene()
    {
        launch();
        // The test waits frame by frame until the progress bar exists, then reads 0% on that frame
        // and 33% one frame later.
        Host.click("Row 0/Play");
        while (find("ProgressBar") == null) Host.wait(Engine.frameTime);
        Assert.Equal("0%", text("ProgressBar/Center/Progress"));
        Host.wait(Engine.frameTime);
        Assert.Equal("33%", text("ProgressBar/Center/Progress"));
        Host.wait(0.1f);
        Assert.Equal("PlayScene", Host.scene);
        // The bundled clip should last about 12 seconds, compared to one decimal place.
        Assert.Equal(12, audio.clip.length, 1);
    }

    [Fact]
    public void ASongThatNeedsADownloadIsDownloadedBeforeItPlays()
    {
        launch();
        playSong("Row 2/Play");
        // Index 2 in the stored list is the same song as menu row 2, and its sound track path must
        // now name a file that exists under the persistent data path.
        string path = songs()[2].pathSoundTrack;
        Assert.True(File.Exists(path));
        Assert.StartsWith(Application.persistentDataPath, path);
        Host.wait(0.1f);
        Assert.Equal(10, audio.clip.length, 1);
    }

    [Fact]
    public void AFailedDownloadIsLoggedAndTheMenuStays()
    {
        launch();
        // Row 3's download fails, so half a second later the menu must still be showing and the
        // log must contain the failure message.
        Host.click("Row 3/Play");
        Host.wait(0.5f);
        Assert.Equal("MenuScene", Host.scene);
        Assert.Contains("download failed", log.ToString());
    }

    [Fact]
    public void PlayingAtCustomSpeedStartsFromTheStoredSpeedAndScore()
    {
        launch();
        // Speed and score-at-speed are set on the live canvas song before the speed button is
        // pressed, so the play scene must show 40 as the score and put 12 in the board's private
        // speed field.
        canvas.songs[0].speed = 12;
        canvas.songs[0].scoreAtSpeed = 40;
        playSong("Row 0/Speed");
        Assert.True(GameStats.getCurrentPlayingSong().isPlayCustomSpeedMode);
        Assert.Equal("40", text("Score"));
        Assert.Equal(12f, field<float>(board, "speed"));
    }

    [Theory]
    [InlineData("Numb", 1000, 15)]
    [InlineData("Love Myself", 6000, 5)]
    public void BuyingALockedSongSpendsItsCostAndUnlocksIt(string title, int scoreLeft, int diamondsLeft)
    {
        launch();
        GameStats.setTotalScore(6000);
        GameStats.setTotalDiamonds(15);
        int row = rowOf(title);
        Host.click("Row " + row + "/Buy");
        Assert.True(songs()[row].isUnlock);
        Assert.Equal(scoreLeft, GameStats.getTotalScore());
        Assert.Equal(diamondsLeft, GameStats.getTotalDiamonds());
        Assert.Equal(scoreLeft.ToString(), text("Score"));
        Assert.Equal(diamondsLeft.ToString(), text("Diamonds"));
        // Once bought, the row replaces its Buy button with a Play button.
        Assert.NotNull(find("Row " + row + "/Play"));
        Assert.Null(find("Row " + row + "/Buy"));
    }

    [Fact]
    public void NotEnoughShowsTheDialogAndAnUnlockedSongIsNotSoldAgain()
    {
        launch();
        // 4999 is one short of Numb's 5000 score cost, so the NotEnough dialog appears and the
        // song stays locked.
        GameStats.setTotalScore(4999);
        Host.click("Row " + rowOf("Numb") + "/Buy");
        Assert.NotNull(find("NotEnough"));
        Assert.False(songs()[rowOf("Numb")].isUnlock);
        Host.click("NotEnough/Close");
        // Row 0 has no Buy button to click, so the test calls buy directly on its first
        // ButtonController, inactive ones included. It must open no dialog and charge nothing.
        find("Row 0").transform.GetComponentsInChildren<ButtonController>(true).First().buy();
        Assert.Null(find("NotEnough"));
        Assert.Equal(4999, GameStats.getTotalScore());
    }

    [Fact]
    public void SoundOffIsKeptBetweenLaunchesAndSilencesTheClickNotes()
    {
        launch();
        Host.click("SettingsTab");
        Host.click("Sound");
        // The button's texture name shows the setting: one click sets it to sound off, and the
        // next launch must bring that state back.
        Assert.Equal("sound off", find("Sound").GetComponent<RawImage>().texture.name);
        launch();
        Host.click("SettingsTab");
        Assert.Equal("sound off", find("Sound").GetComponent<RawImage>().texture.name);
        // No FMOD line may appear in the log, so the tab clicks play no note while sound is off.
        Assert.DoesNotContain("FMOD", log.ToString());
    }

    [Fact]
    public void RateUsOpensTheStorePageOfThePackage()
    {
        launch();
        Host.click("SettingsTab");
        Host.click("RateUs");
        // The log is expected to record OpenURL with a market link built from
        // GameStats.packageName.
        Assert.Contains("OpenURL market://details?id=" + GameStats.packageName, log.ToString());
    }

    [Theory]
    [InlineData("Battle", "BattleScene")]
    [InlineData("Profile", "ProfileScene")]
    public void BattleAndProfileLoadTheirScenes(string button, string scene)
    {
        launch();
        Host.click(button);
        // The 0.2 second wait gives the target scene time to load before it is checked.
        Host.wait(0.2f);
        Assert.Equal(scene, Host.scene);
    }

    [Fact]
    public void EachClickPlaysTheNextNote()
    {
        launch();
        Host.click("MusicTab");
        Host.click("HomeTab");
        // Only main-note event lines are kept; two clicks must give exactly two lines, and they
        // must differ.
        string[] notes = log.ToString().Split('\n').Where(l => l.StartsWith("FMOD event:/Sound/MainNotes/")).ToArray();
        Assert.Equal(2, notes.Length);
        Assert.NotEqual(notes[0], notes[1]);
    }

    [Fact]
    public void AnUnpaidPurchaseGrantsNothing()
    {
        launch();
        Host.click("SettingsTab");
        foreach (string b in new[] { "UnlockAllSongs", "RemoveAds", "Buy20Diamonds", "Buy1000Score", "Buy2000Score" }) Host.click(b);
        // Without answerPaid(true), no purchase button may grant anything: score and diamonds stay
        // at 0, both flags stay false, and at least one song stays locked.
        Assert.Equal(0, GameStats.getTotalScore() + GameStats.getTotalDiamonds());
        Assert.False(GameStats.isRemoveAds() || GameStats.isAllSongsUnlocked());
        Assert.Contains(songs(), s => !s.isUnlock);
    }

    [Fact]
    public void PaidPurchasesGrantTheirItems()
    {
        launch();
        // From here on, the billing store answers every purchase as paid.
        BillingStore.answerPaid(true);
        Host.click("MusicTab");
        Host.click("SettingsTab");
        foreach (string b in new[] { "UnlockAllSongs", "RemoveAds", "Buy20Diamonds", "Buy1000Score", "Buy2000Score" }) Host.click(b);
        Assert.All(songs(), s => Assert.True(s.isUnlock));
        Assert.True(GameStats.isRemoveAds() && GameStats.isAllSongsUnlocked());
        // Bought one-time items hide their own buttons.
        Assert.Null(find("RemoveAds"));
        Assert.Null(find("UnlockAllSongs"));
        // One pack gives 20 diamonds, and the 1000 and 2000 packs together give a score of 3000.
        Assert.Equal("20", text("Diamonds"));
        Assert.Equal("3000", text("Score"));
    }

    [Theory]
    [InlineData(108, 0)]
    [InlineData(109, 1)]
    [InlineData(218, 2)]
    [InlineData(327, 3)]
    [InlineData(1000, 3)]
    public void StarsComeAtThirdsOfTheThreeStarScore(int score, int stars)
    {
        Assert.Equal(stars, CanvasController.getListSong1()[0].getNumberStarCollectedBaseCurrentScore(score));
    }

    [Fact]
    public void AFinishedGameAddsToTheTotalAndRaisesOnlyAHigherBestScore()
    {
        launch();
        // The same song gets two current scores. Its best score keeps the higher value, 150, while
        // the total adds both: 150 + 50 = 200.
        GameStats.setCurrentPlayingSong(canvas.songs[0]);
        GameStats.setCurrentScore(150);
        GameStats.setCurrentScore(50);
        Assert.Equal(150, songs()[0].bestScore);
        Assert.Equal(200, GameStats.getTotalScore());
    }
}
