/*
 * Each test starts the game through the host, with PlayerPrefs in a file of its own, the
 * scripts' statics as at a fresh start, and the engine's log kept; the world is reset after it.
 * The scripts keep their state in statics, so the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    protected readonly List<string> log = new List<string>();

    protected GameTest()
    {
        EngineHost.Output = log.Add;
        EngineHost.PrefsPath = prefs;
        setWin._yWin = 0;
        CreteMap._out = false;
        UnDestroy._hint = 10;
        DailyBonusCTL._num = 0;
        Mute._checkmute = 0;
        typeof(Mute).GetField("_checkmute2", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        FB.IsInitialized = false;
    }

    public void Dispose()
    {
        EngineHost.Reset();
        File.Delete(prefs);
    }

    /// <summary>A start after the first one, which opens Level1.</summary>
    protected void StartLevel1()
    {
        PlayerPrefs.SetInt("IsGameStartedForTheFirstTime", 0);
        Game.Start();
    }

    protected void Run(params string[] commands)
    {
        foreach (var command in commands)
            Game.Run(command);
    }

    /// <summary>Drags a piece by its first hexagon so that this hexagon comes over the board cell.</summary>
    protected void Drop(string piece, string cell, float offset = 0f)
    {
        var from = Find(piece).transform.GetChild(0).position;
        var to = Find(cell).transform.position;
        Run("down " + Pixel(from, 0f), "drag " + Pixel(to + new Vector3(offset, 0f, 0f), 200f), "up");
    }

    protected void Solve()
    {
        Drop("piece1", "00");
        Drop("piece2", "02");
    }

    /// <summary>The screen pixel of a world point, less a lift in pixels (720 x 1280, orthographic size 5).</summary>
    protected static string Pixel(Vector3 world, float lift) =>
        FormattableString.Invariant($"{360f + world.x * 128f} {640f + world.y * 128f - lift}");

    protected static GameObject Find(string name) => All().FirstOrDefault(go => go.name == name);

    protected static IEnumerable<GameObject> All(GameObject from = null) =>
        from is null
            ? EngineHost.Roots.Where(go => go.name != "Prefabs").SelectMany(All)
            : new[] { from }.Concat(Enumerable.Range(0, from.transform.childCount).SelectMany(i => All(from.transform.GetChild(i).gameObject)));

    protected static string Sprite(string name) => Find(name).GetComponent<UnityEngine.UI.Image>().sprite.name;

    protected static void AssertAt(float x, float y, Vector3 position)
    {
        Assert.Equal(x, position.x, 0.01);
        Assert.Equal(y, position.y, 0.01);
    }
}
