/*
 * The host's loop: starts the game from its first scene, runs frames of a fixed step, delivers the
 * pointer, the keys and the button presses to the scripts, and prints the screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Drives the game from text commands, one line at a time. Start clears EngineHost and the button
/// list, lets Scenes register its scenes and build the first one, then runs five frames of Step
/// seconds. Run turns pointer commands into Input.mousePosition and a SendMessage on the piece that
/// 'down' picked and keeps in _pressed until 'up'. It turns 'click' into the action Scenes
/// registered for that button through AddButton, and after most commands it runs a few frames so
/// scripts can react. Show and Print write the active hierarchy and messages through
/// EngineHost.Output.
/// </summary>
public static class Game
{
    public const float Step = 0.02f;
    /// <summary>
    /// Cleared only by Start, so entries whose objects were destroyed by a scene load stay here and
    /// are skipped by ActiveButtons.
    /// </summary>
    static readonly List<KeyValuePair<GameObject, Action>> buttons = new List<KeyValuePair<GameObject, Action>>();
    static GameObject _pressed;

    public static void Start()
    {
        // The world and the button list are emptied before Scenes registers again, so a second
        // Start begins from nothing.
        EngineHost.Reset();
        buttons.Clear();
        Scenes.Register();
        Scenes.BuildFirst();
        Frames(5);
    }

    /// <summary>Runs one command; false when the program is to end.</summary>
    public static bool Run(string line)
    {
        // Empty words are dropped, so a blank line gives no words and falls to the empty command,
        // which does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : string.Empty;
        switch (command)
        {
            case "down":
                Point(words);
                // The pick uses the position Point just set; drag and up reuse this piece, or
                // print a message when it is null.
                _pressed = PieceUnderPointer();
                Send("OnMouseDown");
                break;
            case "drag":
                Point(words);
                Send("OnMouseDrag");
                break;
            case "up":
                Send("OnMouseUp");
                _pressed = null;
                break;
            case "key":
                // The second word must name a KeyCode member, as Enum.Parse throws otherwise; the
                // key reads as down only in the first of the three frames.
                EngineHost.PressKey(Enum.Parse<KeyCode>(words[1]));
                Frames(3);
                break;
            case "click":
                Click(words[1]);
                break;
            case "buttons":
                Print(string.Join(" ", ActiveButtons().ConvertAll(b => b.Key.name)));
                break;
            case "wait":
                // 'wait 0.5' runs 0.5 / 0.02 = 25 frames.
                Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step));
                break;
            case "show":
                foreach (var root in EngineHost.Roots)
                    Show(root, 0);
                break;
            case "quit":
                return false;
            case "":
                break;
            default:
                Print("unknown command: " + line);
                break;
        }
        // Any command, even an unknown one, ends the program once the engine reports
        // QuitRequested.
        return !EngineHost.QuitRequested;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            EngineHost.Frame(Step);
    }

    internal static void AddButton(GameObject button, Action press) =>
        buttons.Add(new KeyValuePair<GameObject, Action>(button, press));

    static void Print(string text) => EngineHost.Output(text);

    static void Point(string[] words) =>
        Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);

    static void Send(string message)
    {
        // A Unity object tests false when null or destroyed, so a piece removed since 'down' gets
        // no message; the frames still run.
        if (_pressed) _pressed.SendMessage(message); else Print("no piece under the pointer");
        Frames(3);
    }

    /// <summary>The nearest piece hexagon that can still be dragged, within half a unit of the pointer.</summary>
    static GameObject PieceUnderPointer()
    {
        // The pointer is in screen coordinates and is turned into world space by the main camera
        // before distances are measured.
        Vector2 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        GameObject nearest = null;
        // Starting at 0.5 makes that the exclusive limit: a piece 0.5 or more away is never
        // picked, the closer of two wins, and on a tie the first one found stays.
        float best = 0.5f;
        foreach (var drag in Active<Drag>())
        {
            float distance = Vector2.Distance(pointer, drag.transform.position);
            // Active also returns disabled Drag scripts, so this test is what keeps them from
            // being chosen.
            if (drag.enabled && distance < best)
            {
                best = distance;
                nearest = drag.gameObject;
            }
        }
        return nearest;
    }

    /// <summary>
    /// Walks depth first from every root, or from one object, and collects T only where every
    /// object on the path has activeSelf true; the inactive Prefabs holder hides each prefab. The
    /// recursive calls all share one list.
    /// </summary>
    static List<T> Active<T>(GameObject from = null, List<T> found = null) where T : Component
    {
        found = found ?? new List<T>();
        if (from is null)
        {
            foreach (var root in EngineHost.Roots)
                Active(root, found);
        }
        else if (from.activeSelf)
        {
            var c = from.GetComponent<T>();
            if (c) found.Add(c);
            for (int i = 0; i < from.transform.childCount; i++)
                Active(from.transform.GetChild(i).gameObject, found);
        }
        return found;
    }

    static List<KeyValuePair<GameObject, Action>> ActiveButtons() =>
        buttons.FindAll(b => b.Key && b.Key.activeInHierarchy);

    /// <summary>What a Button does: a ScaleButton on it grows while pressed; then its onClick runs.</summary>
    static void Click(string name)
    {
        // With duplicate names the first active match wins; with none, Find returns a default pair
        // whose Key is null.
        var button = ActiveButtons().Find(b => b.Key.name == name);
        if (button.Key is null)
        {
            Print("no button " + name);
            return;
        }
        var scale = button.Key.GetComponent<ScaleButton>();
        if (scale)
        {
            // ScaleButton's own handlers are called with three frames between them, so the printed
            // scale is the one reached while held; the action runs only after release.
            scale._down();
            Frames(3);
            Print(name + " pressed, scale " + Number(button.Key.transform.localScale.x));
            scale._up();
        }
        button.Value();
        Frames(3);
    }

    static void Show(GameObject go, int depth)
    {
        // An inactive object is skipped together with all its children, even active ones.
        if (!go.activeSelf) return;
        var p = go.transform.position;
        string line = new string(' ', depth * 2) + go.name + " (" + Number(p.x) + ", " + Number(p.y) + ")";
        var image = go.GetComponent<UnityEngine.UI.Image>();
        if (image && image.sprite) line += " [" + image.sprite.name + "]";
        // Alpha is printed only below 1, so a colour with alpha 0.5 adds 'alpha 0.5'.
        if (image && image.color.a < 1f) line += " alpha " + Number(image.color.a);
        var text = go.GetComponent<UnityEngine.UI.Text>();
        if (text) line += " \"" + text.text + "\"";
        Print(line);
        for (int i = 0; i < go.transform.childCount; i++)
            Show(go.transform.GetChild(i).gameObject, depth + 1);
    }

    /// <summary>
    /// At most two decimals, trailing zeros dropped, dot as separator: 2 prints 2, 1.5 prints 1.5,
    /// 0.336 prints 0.34.
    /// </summary>
    static string Number(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
}
