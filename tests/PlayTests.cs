/*
 * Plays the first song in the play scene through the Game harness and checks the board, the tiles,
 * the music and the saved results. Each test launches, enters the scene with playSong, usually
 * starts with startGame, then moves time forward with Host.wait or play and taps tiles by their
 * screen position. State is read from the board's private fields through field, from the static
 * RectangleParent flags, from the audio source and from the log. Tests that need stars quickly
 * lower scoreThreeStars on the live canvas song before the scene opens.
 */
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
    [Fact]
    public void ThePlaySceneOpensWithTheBoardTheFooterAndTheSong()
    {
        launch();
        playSong();
        Vector3 start = find("Board/Start").transform.position;
        // The start tile must sit in one of four columns spaced 1.40625 apart, at y = -2.5 to
        // three decimals.
        Assert.Contains(start.x, new[] { -2.8125f, -1.40625f, 0f, 1.40625f });
        Assert.Equal(-2.5f, start.y, 3);
        List<GameObject> rows = field<List<GameObject>>(board, "rectangles");
        Assert.Equal(6, rows.Count);
        // Each of the six preloaded rows must sit more than 2.5 units above the start tile.
        Assert.All(rows, r => Assert.True(r.transform.position.y > start.y + 2.5f));
        Assert.Equal("First Snow", text("Footer/Title"));
        Assert.Equal("Best score: 0", text("Footer/BestScore"));
        Assert.NotNull(audio.clip);
        // The play scene shows the background's third sprite.
        Assert.Same(find("Background").GetComponent<BackgroundController>().background3, find("Background").GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void TappingTheStartTileStartsTheGameAndTheMusic()
    {
        launch();
        playSong();
        startGame();
        Assert.True(audio.isPlaying);
        float y = find("Board").transform.position.y;
        // Once the game starts, the board moves down, so its y after 0.2 seconds must be lower
        // than before.
        Host.wait(0.2f);
        Assert.True(find("Board").transform.position.y < y);
    }

    [Fact]
    public void PressingTheStartButtonStartsTheGame()
    {
        launch();
        playSong();
        Host.click("Start");
        // The Start button sets the static start flag immediately, and by 0.6 seconds the start
        // tile has left the board.
        Assert.True(RectangleParent.isGameStart);
        Host.wait(0.6f);
        Assert.Null(find("Board/Start"));
    }

    [Fact]
    public void TappedTilesScoreAndBringTheStarsWithTheirSounds()
    {
        launch();
        // A three-star score of 9 lets all three stars come within the short play, and each star
        // logs its PassPage sound in order: One, Two, Three.
        canvas.songs[0].scoreThreeStars = 9;
        playSong();
        startGame();
        play(5);
        Assert.False(RectangleParent.isGameOver);
        Assert.True(int.Parse(text("Score")) >= 9);
        string[] sounds = log.ToString().Split('\n').Where(l => l.Contains("PassPage")).ToArray();
        Assert.Equal(new[] { "FMOD event:/Sound/MainNotes/PassPageOne", "FMOD event:/Sound/MainNotes/PassPageTwo", "FMOD event:/Sound/MainNotes/PassPageThree" }, sounds);
        // A mouse press with no touch, as on a desktop, taps the tile too.
        Rectangle next = lowestTile();
        tap(next.gameObject, true);
        Assert.True(next.isHit);
    }

    [Fact]
    public void ALateTilePausesTheMusicUntilItIsTapped()
    {
        launch();
        playSong();
        startGame();
        Rectangle late = lowestTile();
        while (late.transform.position.y + late.heightRecInWorld >= -0.5f) Host.wait(Engine.frameTime);
        Host.wait(0.1f);
        Assert.False(audio.isPlaying);
        tap(late.gameObject);
        Assert.True(late.isHit);
        Assert.True(audio.isPlaying);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AMissedTileEndsTheGameAndSavesTheResult(bool adsRemoved)
    {
        launch();
        if (adsRemoved) GameStats.RemoveAds();
        canvas.songs[0].scoreThreeStars = 9;
        playSong();
        startGame();
        // Play stops once the shown score reaches 4. The score captured next must become both the
        // best score and the total, and one star must be saved.
        play(10, () => int.Parse(text("Score")) >= 4);
        int score = field<int>(board, "score");
        // Four seconds without taps lets a tile pass untapped, which ends the game.
        Host.wait(4);
        Assert.True(RectangleParent.isGameOver);
        Assert.NotNull(find("GameOver"));
        Assert.Equal(score, songs()[0].bestScore);
        Assert.Equal(score, GameStats.getTotalScore());
        Assert.Equal(1, songs()[0].numberStarsReach);
        // The interstitial ad line appears in the log only when ads were not removed.
        Assert.Equal(!adsRemoved, log.ToString().Contains("Ad: interstitial shown"));
    }

    [Fact]
    public void AWrongTapEndsTheGame()
    {
        launch();
        playSong();
        startGame();
        Host.wait(0.3f);
        Rectangle next = lowestTile();
        // Takes the screen point one unit above the next tile and moves it 270 pixels sideways,
        // wrapping within a width of 720. This puts the tap outside that tile's column.
        Vector3 c = Camera.main.WorldToScreenPoint(next.transform.position + new Vector3(0, 1));
        Host.tap((c.x + 270) % 720, c.y);
        Assert.True(RectangleParent.isGameOver);
        Host.wait(1);
        Assert.NotNull(find("GameOver"));
    }

    [Fact]
    public void ReplayAfterAGameOverStartsANewGame()
    {
        launch();
        playSong();
        startGame();
        // Four seconds without taps ends the game, which brings up Replay.
        Host.wait(4);
        Host.click("Replay");
        Assert.False(RectangleParent.isGameOver);
        Assert.Null(find("GameOver"));
        Assert.Equal("0", text("Score"));
        startGame();
        play(2);
        Assert.False(RectangleParent.isGameOver);
        Assert.True(int.Parse(text("Score")) > 0);
    }

    [Fact]
    public void WhenTheSongEndsTheBoardLoopsFasterWithACrownFromTheSecondLoop()
    {
        launch();
        playSong();
        startGame();
        // The first loop after the song ends raises the pitch to 1.15 and the board speed to 8 ×
        // 1.15 = 9.2, with no stars saved yet. Play then continues until the pitch passes 1.2,
        // after which the game must still be running and stars must read 4.
        play(30, () => audio.pitch > 1);
        Assert.Equal(1.15f, audio.pitch, 3);
        Assert.Equal(8f * 1.15f, field<float>(board, "speed"), 3);
        Assert.Equal(0, songs()[0].numberStarsReach);
        play(30, () => audio.pitch > 1.2f);
        Assert.False(RectangleParent.isGameOver);
        Assert.Equal(4, songs()[0].numberStarsReach);
    }

    [Fact]
    public void ParseDataTurnsNotesAndBeatsIntoRowsOfTheirHeights()
    {
        launch();
        playSong();
        List<RectangleSound> rows = field<List<RectangleSound>>(board, "rectangleList");
        int before = rows.Count;
        // The three calls append four rows with heights 1, 4, 1, 1. The tall row, from c[J] with
        // d[K] and e[K], has 4 sound slots: c fills the first note slot, e fills the third beat
        // slot, and note slots 1 and 3 have a computed value of -1.
        board.parseData(new[] { "a[L]" }, new[] { "b[L]" }, "", "");
        board.parseData(new[] { "c[J]" }, new[] { "d[K]", "e[K]" }, "", "");
        board.parseData(new[] { "f[L]" }, new[] { "g[K]" }, "", "");
        Assert.Equal(new[] { 1, 4, 1, 1 }, rows.Skip(before).Select(r => r.heightRectangleInRow));
        RectangleSound tall = rows[before + 1];
        Assert.Equal(4, tall.maxSoundCount);
        Assert.Equal("c", tall.notes[0].sounds[0].sound);
        Assert.Equal("e", tall.beats[2].sounds[0].sound);
        Assert.Equal(new[] { -1, -1 }, new[] { tall.notes[1].computeValue, tall.notes[3].computeValue });
    }
}
