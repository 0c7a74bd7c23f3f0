/*
 * The rules and branches that the jobs rest on: the hexagon's distance checks, the overlap of
 * pieces, CreteMap's win count and hints, the daily bonus's days.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its state, either as bare GameObjects or through StartLevel1 and stored
/// PlayerPrefs, drives the game with the inherited Drop, Run and click helpers, then asserts on
/// positions, active flags, sprite names, the log and stored counts.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void AHexagonSnapsWithin03OfAFreeCellAndFlagsTheBandFrom03To05()
    {
        var board = new GameObject("board");
        var cell = new GameObject("00");
        cell.transform.SetParent(board.transform);
        var hex = new GameObject("hexagon").AddComponent<hexagon>();
        // The cell sits at the origin, so the hexagon's x is its distance: check is true at 0.29
        // and false at 0.3, while check2 is false at 0.3 and 0.49 yet true at 0.29 and 0.5.
        Func<float, bool> check = x => { hex.transform.position = new Vector3(x, 0f, 0f); return hex._check(board); };
        Func<float, bool> check2 = x => { hex.transform.position = new Vector3(x, 0f, 0f); return hex._check2(board); };

        Assert.True(check(0.29f));
        Assert.False(check(0.3f));
        Assert.True(check2(0.29f));
        Assert.False(check2(0.3f));
        Assert.False(check2(0.49f));
        Assert.True(check2(0.5f));
        // Renaming the cell makes check fail even at 0.1, so the name matters, not just the
        // distance.
        cell.name = "un";
        Assert.False(check(0.1f));
    }

    [Fact]
    public void APieceDroppedOverAPlacedPieceGoesBack()
    {
        StartLevel1();
        Drop("piece1", "01");
        Assert.Equal(Find("01").transform.position, Find("piece1").transform.GetChild(0).position);
        var tray = Find("piece2").transform.position;
        Drop("piece2", "02");
        // The wait gives piece2 time to return to its tray position before it is compared.
        Run("wait 0.5");
        Assert.Equal(tray, Find("piece2").transform.position);
        Assert.Equal(Find("01").transform.position, Find("piece1").transform.GetChild(0).position);
    }

    [Fact]
    public void ALevelIsNotWonWhileACellIsEmpty()
    {
        StartLevel1();
        Drop("piece1", "00");
        // Waiting 3.5 s leaves room for any delayed win before asserting none happened.
        Run("wait 3.5");
        Assert.DoesNotContain("Sound win", log);
        Assert.True(Find("board").GetComponent<CreteMap>().enabled);
        Assert.False(Find("next-panel").activeSelf);
    }

    [Fact]
    public void TheFirstHintSkipsAPlacedPiece()
    {
        StartLevel1();
        Drop("piece1", "00");
        Run("click hint", "wait 0.3");
        Assert.Equal("blue", Sprite("02"));
        // With no stored count, one hint leaves 9.
        Assert.Equal(9, PlayerPrefs.GetInt("Hint"));
    }

    [Theory]
    [InlineData(2, "blue")]
    [InlineData(1, "cell")]
    public void ALaterHintBlinksTheNextPieceWhileHintsAreLeft(int stored, string secondPiece)
    {
        PlayerPrefs.SetInt("Hint", stored);
        StartLevel1();
        Run("click hint", "click hint", "wait 0.3");
        Assert.Equal(secondPiece, Sprite("02"));
        Assert.Equal(0, PlayerPrefs.GetInt("Hint"));
    }

    [Theory]
    [InlineData(-1, true)]
    [InlineData(0, false)]
    [InlineData(-30, true)]
    public void TheDailyGiftIsOfferedUnlessTakenToday(int days, bool offered)
    {
        // Yesterday and thirty days ago offer the gift; today shows come-back instead.
        PlayerPrefs.SetString("LastDay", DateTime.Now.AddDays(days).ToLongDateString());
        StartLevel1();
        Run("click daily");
        Assert.Equal(offered, Find("take").activeSelf);
        Assert.Equal(!offered, Find("come-back").activeSelf);
    }
}
