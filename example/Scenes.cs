/*
 * The game's scenes and prefabs, built in code where the engine would load them from its files:
 * the objects, their children, sprites, clips and references that the scripts' public fields
 * expect. The prefabs stay under an inactive holder that survives scene loads. Missing art is a
 * blank placeholder: a sprite or a clip with a name only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Scenes
{
    /// <summary>
    /// Piece k takes Colours[k], and piecePrefabs is built from this array, so a level can have at
    /// most six pieces.
    /// </summary>
    static readonly string[] Colours = { "red", "blue", "green", "yellow", "purple", "orange" };
    /// <summary>
    /// One sprite per name, shared by every caller of Art until Register clears the cache.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    static GameObject prefabs, cellPrefab, xPrefab, shadowPrefab;
    static GameObject[] piecePrefabs;

    public static void Register()
    {
        sprites.Clear();
        // The holder is made persistent and inactive before anything goes under it, so no prefab
        // script gets Awake, Start or Update, and scene loads leave it in place.
        prefabs = Make("Prefabs", null);
        Object.DontDestroyOnLoad(prefabs);
        prefabs.SetActive(false);
        cellPrefab = Make("cell", prefabs.transform);
        cellPrefab.AddComponent<hexagon>();
        Picture(cellPrefab, "cell");
        xPrefab = Make("x", prefabs.transform);
        Picture(xPrefab, "x");
        shadowPrefab = Make("shadow", prefabs.transform);
        Picture(shadowPrefab, "shadow");
        piecePrefabs = Colours.Select(PieceHexagon).ToArray();
        // Level 1 is 3 columns by 3 rows without cell 12, with 20 blocked, and two pieces covering
        // the other seven cells; level 2 is 4 by 3 without 32, with 00 blocked, and three pieces
        // covering the remaining ten.
        EngineHost.RegisterResource("Stage/level1", Level(1, 3, 3, new[] { "12" }, new[] { "20" },
            new[] { "00", "01", "10" }, new[] { "02", "11", "21", "22" }));
        EngineHost.RegisterResource("Stage/level2", Level(2, 4, 3, new[] { "32" }, new[] { "00" },
            new[] { "01", "02", "11" }, new[] { "10", "20", "21" }, new[] { "12", "22", "31", "30" }));
        // Scenes are built only when loaded by name; EngineHost logs any other name as not
        // loadable.
        EngineHost.RegisterScene("Tutorial", BuildTutorial);
        EngineHost.RegisterScene("Level1", BuildLevel1);
        EngineHost.RegisterScene("LevelSelect", BuildLevelSelect);
    }

    /// <summary>The first scene: the objects that last across scene loads, and the launch router.</summary>
    public static void BuildFirst()
    {
        MainCamera();
        // On the next scene load EndFrame destroys each root not marked persistent, so these roots
        // outlast it only if their scripts mark them.
        var sound = Make("UnDestroy", null);
        sound.AddComponent<AudioSource>();
        var unDestroy = sound.AddComponent<UnDestroy>();
        unDestroy._soundclick = Clip("click");
        unDestroy._soundDrop = Clip("drop");
        unDestroy._soundDrag = Clip("drag");
        unDestroy._soundWin = Clip("win");
        var music = Make("unDestroyMusic", null);
        music.AddComponent<AudioSource>();
        music.AddComponent<unDestroyMusic>();
        Make("ShowAdmob", null).AddComponent<ShowAdmob>();
        Make("checkloadScene", null).AddComponent<checkloadScene>();
    }

    static void BuildTutorial()
    {
        MainCamera();
        var game = Make("game", null);
        // The clone is an active root, so its scripts wake at once; references to the board and
        // pieces inside level1 point at their clones, but cellPrefab and the other prefabs stay
        // shared.
        var level = Object.Instantiate(Resources.Load("Stage/level1") as GameObject);
        level.transform.SetParent(game.transform);
        level.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        var guide = Make("guide", null);
        var tutorial = guide.AddComponent<TutorialCTL>();
        tutorial._color1 = Art("guide");
        tutorial._colorDefault = Art("cell");
        // Find searches the clone, so the first guide sits where piece1 is after the 1.5 scale.
        var firstPiece = level.transform.Find("piece1").position;
        Picture(Make("guide1", guide.transform, firstPiece.x, firstPiece.y), "cell");
        Picture(Make("guide2", guide.transform, 1.35f * Cell("00").x, 1.35f * Cell("00").y), "cell");
        // The guide is handed to setWin as its tutorial, and with no Mute the next button plays no
        // click.
        BuildWin(guide, null);
    }

    static void BuildLevel1()
    {
        MainCamera();
        var background = Make("background", null);
        Picture(background, "theme");
        var game = Make("game", null);
        game.AddComponent<LoadLevel>()._levelshow = Label(Make("level-text", game.transform, 0f, 4.2f), string.Empty);
        var menu = Make("menu", null);
        var mute = menu.AddComponent<Mute>();
        var ctl = menu.AddComponent<CTL>();
        var setting = menu.AddComponent<Setting>();
        var theme = menu.AddComponent<ChangeTheme>();
        theme._theme = background;
        theme._them1 = Art("theme1");
        theme._them2 = Art("theme2");
        BuildWin(null, mute);
        // The wrapper plays Mute's click before the action; hint and sound are the buttons in this
        // scene built without it.
        Func<Action, Action> click = press => () => { mute._click(); press(); };

        // This builder makes no CreteMap, so _instance is read only when the button is pressed.
        Button("hint", null, -2f, 3.5f, () => CreteMap._instance._hint());
        Button("daily-hint", null, -0.7f, 3.5f, click(() => ((Hint)Object.FindObjectOfType(typeof(Hint)))._hint()));
        Button("free-hint", null, 0.7f, 3.5f, click(mute._drainHint));
        // Only options gets a ScaleButton, so only its click in Game prints a grown scale.
        Button("options", null, 2f, 3.5f, click(mute._showPanelOptionMenu)).AddComponent<ScaleButton>();

        var daily = menu.AddComponent<DailyBonusCTL>();
        Button("daily", null, 2f, -4.5f, click(daily._showPanel));
        daily._pnlDaily = Make("daily-panel", null);
        Button("take", daily._pnlDaily.transform, 0f, 0f, click(daily._getGift));
        daily._box = new[] { Make("box1", daily._pnlDaily.transform, -1f, 1f), Make("box2", daily._pnlDaily.transform, 1f, 1f) };
        var shine = Make("shine", daily._pnlDaily.transform);
        Label(Make("come-back", daily._pnlDaily.transform), "Come back tomorrow");
        Button("close-daily", daily._pnlDaily.transform, 0f, -2f, click(daily._hidePanel));
        // The daily panel is the parent of take and close-daily, so hiding it keeps those buttons
        // out of 'buttons' and 'show' until it is shown.
        foreach (var hidden in new[] { daily._box[0], daily._box[1], shine, daily._pnlDaily })
            hidden.SetActive(false);

        // The options pair sits 12 units below the centre and the exit pair 12 above; both stay
        // active, so their buttons are listed even while off screen.
        mute._pnl = Make("options-shade", null, 0f, -12f);
        mute._panel = Make("options-panel", null, 0f, -12f);
        var panel = mute._panel.transform;
        var sound = Button("sound", panel, -1f, 1f, mute._muteSound);
        mute._volum = Make("sound-on", sound.transform);
        mute._muteVolum = Make("sound-off", sound.transform);
        var musicButton = Button("music", panel, 1f, 1f, click(mute._muteMusic));
        mute._Music = Make("music-on", musicButton.transform);
        mute._muteMusicz = Make("music-off", musicButton.transform);
        // Of each on/off pair only the off child starts active.
        mute._volum.SetActive(false);
        mute._Music.SetActive(false);
        Button("theme", panel, -1f, 0f, click(theme.changeTheme));
        Button("levels", panel, 1f, 0f, click(() => ctl.LoadScene("LevelSelect")));
        Button("facebook", panel, -1f, -1f, click(mute._loadFB));
        Button("rate", panel, 1f, -1f, click(setting._RateUs));
        Button("close-options", panel, 0f, -2f, click(mute._hidePanelOptionMenu));

        mute._panelExit = Make("exit-shade", null, 0f, 12f);
        mute._pnlExit = Make("exit-panel", null, 0f, 12f);
        Button("exit", mute._pnlExit.transform, -1f, 0f, click(ctl.Exit));
        Button("close-exit", mute._pnlExit.transform, 1f, 0f, click(mute._hidePanelExit));
    }

    static void BuildLevelSelect()
    {
        MainCamera();
        var select = Make("LevelSelect", null);
        var locks = new List<GameObject>();
        // Stops at the first path with no registered resource; with two levels this makes level1
        // at (-1.5, 3) and level2 at (0, 3), and a fourth would start a new row at (-1.5, 1.5).
        for (int i = 1; Resources.Load("Stage/level" + i) != null; i++)
        {
            var level = Make("level" + i, select.transform, -1.5f + 1.5f * ((i - 1) % 3), 3f - 1.5f * ((i - 1) / 3));
            locks.Add(Make("lock", level.transform));
            // locks[i - 1] is the lock just added for level i.
            Picture(locks[i - 1], "lock");
        }
        select.AddComponent<LevelSelect>().levelLocks = locks.ToArray();
        var ctl = select.AddComponent<CTL>();
        Button("back", null, 0f, -4f, () => ctl.LoadScene("Level1"));
    }

    /// <summary>setWin with its effect, the next panel and its button, and the guide it hides.</summary>
    static void BuildWin(GameObject tutorial, Mute mute)
    {
        var win = Make("setWin", null);
        var set = win.AddComponent<setWin>();
        set._tutorial = tutorial;
        set._effect = Make("effect", win.transform).AddComponent<ParticleSystem>();
        set._hit = Make("next-panel", win.transform);
        var load = win.AddComponent<SetLoad>();
        // In the tutorial mute is null, so the test skips the click there.
        Button("next", set._hit.transform, 0f, 0f, () => { if (mute) mute._click(); load.loadlv(); });
        set._hit.SetActive(false);
    }

    /// <summary>
    /// A level: the board that CreteMap fills, each piece's BlockHexagon with offsets worked out
    /// from the cells it must cover, the hint data of CreteMap and Hint, the hint count and the
    /// backdrop.
    /// </summary>
    static GameObject Level(int number, int columns, int rows, string[] removed, string[] blocked, params string[][] pieces)
    {
        var level = Make("level" + number, prefabs.transform);
        // Names are the column digit and then the row digit, in column order; for level 1 this
        // gives 00 01 02 10 11 20 21 22, and these positions are the indices CreteMap's arrays
        // use.
        var cells = (from i in Enumerable.Range(0, columns) from n in Enumerable.Range(0, rows) select "" + i + n).Except(removed).ToList();
        var backdrop = Make("backdrop", level.transform);
        backdrop.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        var behind = backdrop.AddComponent<test>();
        behind._behind = shadowPrefab;
        // One shadow position per cell, blocked cells included; only removed cells are left out.
        behind._tran = cells.Select(Cell).ToArray();

        var board = Make("board", level.transform);
        var map = board.AddComponent<CreteMap>();
        map._nhex = cellPrefab.GetComponent<hexagon>();
        map._dong = columns;
        map._cot = rows;
        map._name2 = removed;
        map._name3 = blocked;
        map._x = xPrefab;
        map._defaultColor = cellPrefab;
        map._txt = Label(Make("hint-count", level.transform, -1.3f, 2.6f), string.Empty);

        var hintObject = Make("daily-hint-count", level.transform, -0.5f, 2.6f);
        Label(Make("count", hintObject.transform), string.Empty);
        var hint = hintObject.AddComponent<Hint>();
        hint._default = board;
        hint._defaultColor = Art("cell");

        var blocks = new BlockHexagon[pieces.Length];
        for (int k = 0; k < pieces.Length; k++)
        {
            // Pieces wait in a row under the board at half scale, 1.1 apart from x = -1.2: piece1
            // at (-1.2, -2.2), piece3 at (1.0, -2.2).
            var piece = Make("piece" + (k + 1), level.transform, -1.2f + 1.1f * k, -2.2f);
            piece.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            blocks[k] = piece.AddComponent<BlockHexagon>();
            blocks[k].hexagons = new hexagon[pieces[k].Length];
            blocks[k]._hexablock = piecePrefabs[k];
            blocks[k]._default = board;
            var first = Cell(pieces[k][0]);
            // Offsets are measured from the piece's first cell: for 00, 01, 10 they are (0, 0),
            // (0, 0.525) and (0.448, 0.262).
            blocks[k]._tran = pieces[k].Select(c => Cell(c) - first).ToArray();
            // The fields _block1, _color1 and so on are found by name, so CreteMap and Hint need
            // one of each per piece; CreteMap gets indices, such as 2, 4, 6, 7 for level 1's
            // second piece, and Hint gets names.
            typeof(CreteMap).GetField("_block" + (k + 1)).SetValue(map, pieces[k].Select(c => cells.IndexOf(c)).ToArray());
            typeof(CreteMap).GetField("_color" + (k + 1)).SetValue(map, piecePrefabs[k]);
            typeof(Hint).GetField("_block" + (k + 1)).SetValue(hint, pieces[k]);
            typeof(Hint).GetField("_color" + (k + 1)).SetValue(hint, Art(Colours[k]));
        }
        foreach (var block in blocks)
            block._blockhexa = blocks.Where(b => b != block).ToArray();
        map._block = hint._block = blocks;
        // Index of each piece's first cell: 0 and 2 for level 1.
        map._check = pieces.Select(p => cells.IndexOf(p[0])).ToArray();
        hint._check = pieces.Select(p => p[0]).ToArray();
        // The number of cells the pieces cover: 7 in level 1, 10 in level 2.
        map._tong = pieces.Sum(p => p.Length);
        return level;
    }

    /// <summary>
    /// A cell's place on the board, as CreteMap lays out the cell it names "" + i + n: at a world
    /// position, while the board lies at the origin of a level that LoadLevel scales by 1.5.
    /// </summary>
    static Vector3 Cell(string name)
    {
        // Each name must be exactly two single digits, read by subtracting '0'.
        int i = name[0] - '0', n = name[1] - '0';
        // Odd columns sit half a cell higher than even ones, and the 1 / 1.5 undoes the level's
        // scale: 21 gives (1.344 - 0.336) / 1.5 = 0.672 and 0.5 / 1.27 / 1.5 = 0.262.
        return new Vector3(i * 0.672f - 0.336f, (i % 2 == 0 ? n - 0.5f : n) / 1.27f, 0f) * (1f / 1.5f);
    }

    static GameObject PieceHexagon(string colour)
    {
        var go = Make("hexagon-" + colour, prefabs.transform);
        var hex = go.AddComponent<hexagon>();
        hex._defaultColor = Art("cell");
        hex._colorChange = Art(colour);
        go.AddComponent<Drag>();
        Picture(go, colour);
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        return go;
    }

    static void MainCamera()
    {
        var camera = Make("Main Camera", null);
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
    }

    static GameObject Make(string name, Transform parent, float x = 0f, float y = 0f)
    {
        var go = new GameObject(name);
        // A null parent leaves a scene root; position and scale are set after parenting, so x and
        // y are local to the parent.
        if (parent) go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0f);
        go.transform.localScale = Vector3.one;
        return go;
    }

    static GameObject Button(string name, Transform parent, float x, float y, Action press)
    {
        var button = Make(name, parent, x, y);
        Picture(button, "button");
        // Registering with Game is what makes the button clickable by name; the action does what
        // its onClick would.
        Game.AddButton(button, press);
        return button;
    }

    static Sprite Art(string name)
    {
        if (!sprites.ContainsKey(name)) sprites[name] = new Sprite { name = name };
        return sprites[name];
    }

    /// <summary>
    /// Clips are not cached: each call makes a new one, unlike Art.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Each call adds another Image, so the same object should get only one picture.
    /// </summary>
    static void Picture(GameObject go, string sprite) => go.AddComponent<Image>().sprite = Art(sprite);

    static Text Label(GameObject go, string text)
    {
        var label = go.AddComponent<Text>();
        label.text = text;
        return label;
    }
}
