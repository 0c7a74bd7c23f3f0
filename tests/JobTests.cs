/*
 * One short test for each job that the game does, driven through the host's commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test gets the fresh statics, its own prefs file and the captured log set up by the GameTest
/// constructor, and it disposes the world afterwards.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void FirstStartOpensTutorialAndTheNextOpensLevel1WithTheLastingObjectsOnce()
    {
        // With an empty prefs file the first start counts as the first ever, so it goes to the
        // tutorial and stores the first-start key.
        Game.Start();
        Assert.Contains("Scene Tutorial loaded", log);
        Assert.True(PlayerPrefs.HasKey("IsGameStartedForTheFirstTime"));

        // The prefs file outlives Reset, so the stored key makes this second start open Level1.
        // Skip(1) leaves out the first logged line when searching.
        EngineHost.Reset();
        Game.Start();
        Assert.Contains("Scene Level1 loaded", log.Skip(1));
        // Each lasting object must appear once among the roots after two starts, so the second
        // start must not add a copy.
        foreach (var name in new[] { "UnDestroy", "unDestroyMusic", "ShowAdmob" })
            Assert.Single(EngineHost.Roots, go => go.name == name);
        Assert.Null(Find("checkloadScene"));
    }

    [Fact]
    public void AdsAtStartInitialiseFacebookShowTheLoadedBannerAndRequestAnInterstitial()
    {
        Game.Start();
        // The order matters: the Facebook SDK starts first, then the banner is requested and only
        // afterwards shown. The interstitial request may come anywhere later.
        Assert.Equal(new[] { "Facebook SDK initialised", "Ad requested: banner at Bottom", "Ad shown: banner at Bottom" }, log.Take(3));
        Assert.Contains("Ad requested: interstitial", log);
    }

    [Fact]
    public void Level1ShowsTheStoredLevelWithItsBoard()
    {
        // The stored level picks both the label and the level2 prefab. Its board is a 4 by 3 grid
        // with cell "32" left out, which gives 11 cells.
        PlayerPrefs.SetInt("LEVEL", 2);
        StartLevel1();
        Assert.Equal("Level 2", Find("level-text").GetComponent<Text>().text);
        var board = Find("level2(Clone)").transform.Find("board");
        Assert.Equal(4 * 3 - 1, board.childCount);
        Assert.Null(board.Find("32"));
        Assert.Equal("x", Sprite("un"));
    }

    [Fact]
    public void DraggingAPieceLiftsItAboveThePointerAndColoursTheCellsUnderIt()
    {
        StartLevel1();
        // In pixels the drag starts at (130, 218) and moves to (321, 395). The piece is held 200
        // pixels above the pointer, at pixel (321, 595). Through Pixel's mapping that is world
        // ((321-360)/128, (595-640)/128), about (-0.30, -0.35).
        Run("down 130 218", "drag 321 395");
        Assert.Contains("Sound drag", log);
        AssertAt((321f - 360f) / 128f, (595f - 640f) / 128f, Find("piece1").transform.position);
        // While held, the piece has a scale of 0.9, and only the three cells under its hexagons
        // turn red; cell 02 keeps its plain sprite.
        Assert.Equal(0.9f, Find("piece1").transform.localScale.x);
        Assert.All(new[] { "00", "01", "10" }, cell => Assert.Equal("red", Sprite(cell)));
        Assert.Equal("cell", Sprite("02"));
    }

    [Fact]
    public void AFittingDropSnapsTheHexagonsOntoTheCells()
    {
        StartLevel1();
        // The drop lands 0.2 world units right of cell 00. The hexagons must still end exactly on
        // cells 00, 01 and 10, compared with Vector3's 1e-5 tolerance.
        Drop("piece1", "00", 0.2f);
        Assert.Contains("Sound drop", log);
        var hexagons = Find("piece1").transform;
        var cells = new[] { "00", "01", "10" }.Select(Find).ToArray();
        for (int i = 0; i < 3; i++)
            Assert.Equal(cells[i].transform.position, hexagons.GetChild(i).position);
    }

    [Fact]
    public void AMisfitDropSendsThePieceBackToItsTrayAtHalfScale()
    {
        StartLevel1();
        var tray = Find("piece1").transform.position;
        // Piece1 does not fit at cell 22. After the 0.5 s return move it is back at the tray
        // position it had at start, at half scale.
        Drop("piece1", "22");
        Run("wait 0.5");
        Assert.Equal(tray, Find("piece1").transform.position);
        Assert.Equal(0.5f, Find("piece1").transform.localScale.x);
    }

    [Fact]
    public void FillingTheLastCellsWinsTheLevel()
    {
        // A first start opens the tutorial. There, dropping piece1 on 00 and piece2 on 02 fills
        // the board.
        Game.Start();
        Solve();
        var effect = Find("effect").GetComponent<ParticleSystem>();
        Assert.Contains("Sound win", log);
        Assert.True(effect.isPlaying);
        Assert.False(Find("guide").activeSelf);
        // On a win every hexagon carrying a Drag is disabled and made non-kinematic, with an
        // upward force of 500 to 599 added. The range leaves room for the random part of the
        // force.
        foreach (var hexagon in All().Where(go => go.GetComponent<Drag>() != null))
        {
            Assert.False(hexagon.GetComponent<Drag>().enabled);
            Assert.False(hexagon.GetComponent<Rigidbody2D>().isKinematic);
            Assert.InRange(hexagon.GetComponent<Rigidbody2D>().addedForce.y, 500f, 599f);
        }
        // The effect stops by 2.8 s, but the next panel appears only between 2.8 s and 3.1 s after
        // the win.
        Run("wait 2.8");
        Assert.False(effect.isPlaying);
        Assert.False(Find("next-panel").activeSelf);
        Run("wait 0.3");
        Assert.True(Find("next-panel").activeSelf);
    }

    [Fact]
    public void NextRaisesTheStoredLevelAndLoadsLevel1WithIt()
    {
        Game.Start();
        Solve();
        // Waiting 3.5 s shows the next panel before it is clicked. The click stores level 2, shows
        // an interstitial and loads Level1 last of all.
        Run("wait 3.5", "click next");
        Assert.Equal(2, PlayerPrefs.GetInt("LEVEL"));
        Assert.Contains("Ad shown: interstitial", log);
        Assert.Equal("Scene Level1 loaded", log.Last());
        // The label is read only after 0.1 s of frames have run in the newly loaded scene.
        Run("wait 0.1");
        Assert.Equal("Level 2", Find("level-text").GetComponent<Text>().text);
    }

    [Fact]
    public void HintSpendsAStoredHintAndBlinksTheNextUnplacedPiece()
    {
        StartLevel1();
        // Hints start at 10, from the UnDestroy._hint reset, so one press leaves 9 stored and
        // shown. At 0.3 s the cells of piece1 are red at alpha 107/255, and 0.3 s later they are
        // back to the plain sprite.
        Run("click hint", "wait 0.3");
        Assert.Equal(9, PlayerPrefs.GetInt("Hint"));
        Assert.Equal("9", Find("hint-count").GetComponent<Text>().text);
        Assert.All(new[] { "00", "01", "10" }, cell => Assert.Equal("red", Sprite(cell)));
        Assert.Equal(107f / 255f, Find("00").GetComponent<Image>().color.a, 0.001);
        Run("wait 0.3");
        Assert.Equal("cell", Sprite("00"));
    }

    [Fact]
    public void AHintPressedWithNoneLeftLeavesTheNextHintForTheFirstPiece()
    {
        // Both the stored count and the static copy are set to zero, so the first press has
        // nothing to spend. The hint gained from the free-hint ad must still light piece1's cell
        // 00.
        PlayerPrefs.SetInt("Hint", 0);
        UnDestroy._hint = 0;
        StartLevel1();
        Run("click hint", "click free-hint", "click hint", "wait 0.3");
        Assert.Equal("red", Sprite("00"));
    }

    [Fact]
    public void AFreeHintComesAfterTheRewardedAd()
    {
        StartLevel1();
        // Watching the rewarded ad to the end adds one hint to the default 10, giving 11.
        Run("click free-hint");
        Assert.Contains("Rewarded ad shown and watched to the end", log);
        Assert.Equal(11, PlayerPrefs.GetInt("Hint"));
    }

    [Fact]
    public void TheDailyBonusGivesOneOrTwoDailyHintsOnceADay()
    {
        StartLevel1();
        // No exception may be logged while Level1 starts with the daily bonus in place.
        Assert.DoesNotContain(log, line => line.Contains("Exception"));
        // Pressing daily-hint with no daily hints comes before opening the panel. A first claim of
        // the day shows "take" and hides "come-back".
        Run("click daily-hint", "click daily");
        Assert.True(Find("take").activeSelf);
        Assert.False(Find("come-back").activeSelf);
        Run("click take");
        // Taking opens exactly one box, and the box decides the count: box1 gives one daily hint
        // and box2 gives two.
        var opened = new[] { "box1", "box2" }.Where(box => Find(box).activeSelf).ToArray();
        Assert.Single(opened);
        Assert.Equal(opened[0] == "box1" ? 1 : 2, DailyBonusCTL._num);
        Run("click close-daily");
        Assert.False(Find("daily-panel").activeSelf);
        // Reopening the panel on the same day shows only "come-back", so the bonus cannot be taken
        // twice.
        Run("click daily");
        Assert.False(Find("take").activeSelf);
        Assert.True(Find("come-back").activeSelf);

        int daily = DailyBonusCTL._num;
        // A daily hint spends one of the daily count and lights piece1's cell 00, like a stored
        // hint.
        Run("click daily-hint", "wait 0.1");
        Assert.Equal(daily - 1, DailyBonusCTL._num);
        Assert.Equal("red", Sprite("00"));
    }

    [Fact]
    public void TheThemeSwitchChangesTheBackgroundAndIsKeptForTheNextStart()
    {
        // The default background is theme2. The switch changes it to theme1, and that choice
        // survives Reset and a new start through the prefs file.
        StartLevel1();
        Assert.Equal("theme2", Sprite("background"));
        Run("click theme");
        Assert.Equal("theme1", Sprite("background"));
        EngineHost.Reset();
        Game.Start();
        Assert.Equal("theme1", Sprite("background"));
    }

    [Fact]
    public void SoundAndMusicSwitchesSwapTheirIconsAndMuteTheirPlayers()
    {
        StartLevel1();
        var sound = UnDestroy._instance.GetComponent<AudioSource>();
        var music = unDestroyMusic._instance.GetComponent<AudioSource>();
        // The sound switch mutes the UnDestroy player and then shows the sound-on icon, hiding
        // sound-off; a second click unmutes it.
        Run("click sound");
        Assert.True(sound.mute);
        Assert.True(Find("sound-on").activeSelf);
        Assert.False(Find("sound-off").activeSelf);
        Run("click sound");
        Assert.False(sound.mute);
        // With the log cleared, the music click logs only the click sound of the unmuted sound
        // player, and the music player's mute logs nothing.
        log.Clear();
        Run("click music");
        Assert.Equal(new[] { "Sound click" }, log);
        Assert.True(music.mute);
        Assert.True(Find("music-on").activeSelf);
        Run("click music");
        Assert.False(music.mute);
        Assert.True(Find("music-off").activeSelf);
    }

    [Fact]
    public void PanelsOpenAndCloseLinksOpenAndExitEndsTheProgram()
    {
        StartLevel1();
        // Opening options shows an interstitial. After 2 s the panel rests at (0, 1), and closing
        // it moves it to (0, -12).
        Run("click options", "wait 2");
        Assert.Contains("Ad shown: interstitial", log);
        AssertAt(0f, 1f, Find("options-panel").transform.position);
        Run("click close-options", "wait 1");
        AssertAt(0f, -12f, Find("options-panel").transform.position);
        // Escape brings the exit panel to (0, 0), and closing it moves the panel to (0, 12).
        Run("key Escape", "wait 2");
        AssertAt(0f, 0f, Find("exit-panel").transform.position);
        Run("click close-exit", "wait 1");
        AssertAt(0f, 12f, Find("exit-panel").transform.position);
        Run("click facebook", "click rate");
        Assert.Contains(log, line => line.StartsWith("Open URL https://www.facebook.com/"));
        Assert.Contains(log, line => line.StartsWith("Open URL https://play.google.com/"));
        // Game.Run returns false for the exit click, and "Application quit" is the last line
        // logged.
        Assert.False(Game.Run("click exit"));
        Assert.Equal("Application quit", log.Last());
    }

    [Fact]
    public void InterstitialsAreAttemptedAtMostOncePer45Seconds()
    {
        StartLevel1();
        // The first options click shows an interstitial, and the count of requests is taken after
        // it.
        Run("click options");
        Assert.Equal(1, log.Count(line => line == "Ad shown: interstitial"));
        int requests = log.Count(line => line == "Ad requested: interstitial");
        // At 44.7 s after the first ad a second click shows none. At 45.0 s the levels click shows
        // one, and exactly one new interstitial is requested after it.
        Run("wait 44.7", "click options");
        Assert.Equal(1, log.Count(line => line == "Ad shown: interstitial"));
        Run("wait 0.3", "click levels");
        Assert.Equal(2, log.Count(line => line == "Ad shown: interstitial"));
        Assert.Equal(requests + 1, log.Count(line => line == "Ad requested: interstitial"));
    }

    [Fact]
    public void LevelSelectShowsTheLocksOfLevelsNotDone()
    {
        // Level0 is stored as 3 before the start. The level select must then show level1 unlocked
        // and level2 locked.
        PlayerPrefs.SetInt("Level0", 3);
        StartLevel1();
        Run("click levels");
        Assert.Equal("Scene LevelSelect loaded", log.Last());
        Run("wait 0.1");
        Assert.False(Find("level1").transform.Find("lock").gameObject.activeSelf);
        Assert.True(Find("level2").transform.Find("lock").gameObject.activeSelf);
        Run("click back");
        Assert.Equal("Scene Level1 loaded", log.Last());
    }

    [Fact]
    public void TheTutorialGuideCellsBlink()
    {
        Game.Start();
        // The guide cells change every 0.3 s: they show "guide" at 0.27 s, "cell" at 0.57 s and
        // "guide" again at 0.87 s.
        Run("wait 0.27");
        Assert.All(new[] { "guide1", "guide2" }, cell => Assert.Equal("guide", Sprite(cell)));
        Run("wait 0.3");
        Assert.All(new[] { "guide1", "guide2" }, cell => Assert.Equal("cell", Sprite(cell)));
        Run("wait 0.3");
        Assert.All(new[] { "guide1", "guide2" }, cell => Assert.Equal("guide", Sprite(cell)));
    }

    [Fact]
    public void AScaleButtonGrowsWhilePressed()
    {
        StartLevel1();
        // The button logs a scale of 1.1 while pressed and is back at scale one after the click.
        Run("click options");
        Assert.Contains("options pressed, scale 1.1", log);
        Assert.Equal(Vector3.one, Find("options").transform.localScale);
    }

    [Fact]
    public void TheBackdropFillsItselfWithCopiesAtItsPositions()
    {
        StartLevel1();
        var backdrop = Find("backdrop").transform;
        // The backdrop's test component lists the positions. One shadow clone must sit at each of
        // them, in the same order as the child index.
        var places = backdrop.GetComponent<test>()._tran;
        Assert.Equal(places.Length, backdrop.childCount);
        for (int i = 0; i < places.Length; i++)
        {
            Assert.Equal("shadow(Clone)", backdrop.GetChild(i).name);
            Assert.Equal(places[i], backdrop.GetChild(i).localPosition);
        }
    }
}
