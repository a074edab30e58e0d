// The host: plays the Unity engine's part for the game's scripts, and no more. It builds each
// scene from a table, fills the scene script's public fields as a scene file would, runs frames
// and delivers the commands read from standard input (taps, button clicks and contacts).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static readonly Dictionary<string, string> menus = new Dictionary<string, string>
    {
        ["Intro"] = "IntroManagerScript",
        ["MainMenu"] = "MainMenuManagerScript",
        ["LevelMenu"] = "LevelMenuScript",
        ["MoreGamesMenu"] = "MoreGamesMenuScript",
    };

    // The level controllers and the levels each one serves.
    static readonly string[] levels =
    {
        "RotateHex2Tiles 1-2", "RotateHex4Tiles1Ball 3-4", "RotateHex7Tiles1Ball 5-7", "RotateHex12Tiles1Ball 8-10",
        "RotateHex7Tiles1BallTimed 11-12", "RotateHex12Tiles1BallTimed 13-15", "RotateHex12Tiles2Balls 16-18",
        "RotateHex15Tiles2Balls 19-21", "RotateHex21Tiles2Balls 22-25", "RotateHex12Tiles2BallsTimed 26-27",
        "RotateHex15Tiles2BallsTimed 28-30", "RotateHex12Tiles2Balls2White 31-32", "RotateHex15Tiles2Balls2White 33-35",
        "RotateHex15Tiles2Balls3White 36-37", "RotateHex21Tiles2Balls3White 38-40", "RotateHex15Tiles2Balls3WhiteTimed 41-42",
        "RotateHex21Tiles2Balls3WhiteTimed 43-45", "RotateHex15Tiles3Balls 46-47", "RotateHex21Tiles3Balls 48-50",
        "RotateHex15Tiles3Balls3White 51-52 61-63 71-73", "RotateHex21Tiles3Balls3White 53-55 64-67 74-77",
        "RotateHex15Tiles3Balls3WhiteTimed 56-57 68 78", "RotateHex21Tiles3Balls3WhiteTimed 58-60 69-70 79-80",
    };

    static readonly Assembly game = typeof(DataScript).Assembly;
    /// <summary>
    /// Objects made for the current scene, keyed by name. Build replaces this map, so each scene
    /// gets fresh objects while the load destroys the last scene's objects.
    /// </summary>
    static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

    // The scene's own script, whose public methods the scene's buttons call.
    public static MonoBehaviour script { get; private set; }

    /// <summary>
    /// The first argument names the starting scene, or Intro when there is none. Every line of
    /// standard input then runs as one command until input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Intro");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start(string scene)
    {
        // Reset also destroys kept objects, so the old DataScript.data compares equal to null and
        // the DataScript made by Build takes its place.
        PlayerLoop.Reset();
        SceneManager.build = Build;
        SceneManager.LoadNow(scene);
        if (LevelOf(scene) > 0)
        {
            // A level started by name is selected first, as the level menu does before loading it.
            var saveLoad = new GameObject("LevelSelect").AddComponent<SaveLoad>();
            saveLoad.Load();
            DataScript.data.levelSelected = LevelOf(scene);
            saveLoad.Save();
            UnityEngine.Object.Destroy(saveLoad.gameObject);
        }
    }

    /// <summary>
    /// Gives 12 for GameScene12, and 0 for any other name, including GameScene with no digits.
    /// </summary>
    static int LevelOf(string scene)
    {
        var level = Regex.Match(scene, @"^GameScene(\d+)$");
        return level.Success ? int.Parse(level.Groups[1].Value) : 0;
    }

    /// <summary>
    /// Menus come first. For GameScene62, the row ending 51-52 61-63 71-73 gives ranges [51,52],
    /// [61,63] and [71,73]; 62 lies in 61-63, so RotateHex15Tiles3Balls3White serves it. A lone 68
    /// splits to one element, so range[0] and range[^1] are both 68. Level 0 or any level past 80
    /// matches no row.
    /// </summary>
    static Type ScriptOf(string scene)
    {
        if (menus.TryGetValue(scene, out var name)) return game.GetType(name);
        int n = LevelOf(scene);
        foreach (var row in levels.Select(r => r.Split(' ')))
            foreach (var range in row.Skip(1).Select(r => r.Split('-').Select(int.Parse).ToArray()))
                if (n >= range[0] && n <= range[^1]) return game.GetType(row[0]);
        return null;
    }

    static void Build(string scene)
    {
        Console.WriteLine("scene " + scene);
        made = new Dictionary<string, GameObject>();
        // A DataScript is made in every scene; when a kept one already exists, the new one's Awake
        // destroys its own object.
        new GameObject("DataScript").AddComponent<DataScript>();
        var music = new GameObject("MusicManager");
        var manager = music.AddComponent<MusicManagerScript>();
        if (manager != null) manager.musicAudio = music.AddComponent<AudioSource>();
        var type = ScriptOf(scene);
        if (type == null)
        {
            Console.WriteLine("  no script of this code serves " + scene + ": it stays empty");
            // Clearing script makes a press report that no button calls the method, instead of
            // calling into the last scene's script.
            script = null;
            return;
        }
        var own = new GameObject(type.Name);
        // The audio source goes on first, so it is already present when the script's Awake runs
        // inside AddComponent.
        own.AddComponent<AudioSource>();
        script = (MonoBehaviour)own.AddComponent(type);
        // Fill runs after the script's Awake, which therefore sees its public fields empty, and
        // before the first frame's Start, which sees them filled.
        Fill(script);
        // Each text sits inside its panel (greatJobText in greatJobObject), shown and hidden with it.
        foreach (var text in type.GetFields().Where(f => f.Name.EndsWith("Text") && f.FieldType == typeof(Text)))
            if (type.GetField(text.Name[..^4] + "Object")?.GetValue(script) is GameObject panel)
                ((Text)text.GetValue(script)).transform.parent = panel.transform;
    }

    // Gives each empty public field an object named after it, holding the component it names.
    static void Fill(MonoBehaviour behaviour)
    {
        var fields = behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        // Value-type fields box to non-null and are skipped. A null field of a type none of the
        // branches below handle, such as a string, stays null.
        foreach (var field in fields.Where(f => f.GetValue(behaviour) == null))
        {
            var type = field.FieldType;
            var name = NameOf(field.Name, fields);
            if (type == typeof(GameObject)) field.SetValue(behaviour, Part(name));
            else if (type == typeof(Sprite)) field.SetValue(behaviour, new Sprite { name = name });
            else if (typeof(Component).IsAssignableFrom(type))
            {
                var go = Obj(name);
                // A component of the field's type or a subtype already on that object is reused,
                // so two fields naming the same object and type share one component.
                var component = (Component)go.GetComponent(type) ?? Add(go, type);
                field.SetValue(behaviour, component);
            }
        }
    }

    /// <summary>
    /// Examples: tm gives Ball1, tm2 gives Ball2, tmWhite3 gives WhiteBall3, level7Button gives
    /// HexButton7, and scoreText gives ScoreText. The Ball names are the ones HitManager compares
    /// against.
    /// </summary>
    static string NameOf(string field, FieldInfo[] fields)
    {
        var m = Regex.Match(field, @"^(tm|hm|tmWhite)(\d?)$");
        if (m.Success)
        {
            string n = m.Groups[2].Value == "" ? "1" : m.Groups[2].Value;
            if (m.Groups[1].Value == "tm") return "Ball" + n;
            if (m.Groups[1].Value == "tmWhite") return "WhiteBall" + n;
            // hm2 becomes Base2Home when the class also declares base2Home, so both fields reach
            // the same object; otherwise it becomes Base2.
            return fields.Any(f => f.Name == "base" + n + "Home") ? "Base" + n + "Home" : "Base" + n;
        }
        m = Regex.Match(field, @"^level(\d+)Button$");
        if (m.Success) return "HexButton" + m.Groups[1].Value;
        return char.ToUpperInvariant(field[0]) + field.Substring(1);
    }

    static Component Add(GameObject go, Type type)
    {
        var component = go.AddComponent(type);
        // A camera object also gets SaveLoad and sits at z -10, in front of the board. Setting
        // Camera.main here is what the tap command needs.
        if (type == typeof(Camera))
        {
            go.AddComponent<SaveLoad>();
            go.transform.position = new Vector3(0, 0, -10);
            Camera.main = (Camera)component;
        }
        if (type == typeof(Button)) go.AddComponent<Image>();
        if (component is MonoBehaviour b && type.Assembly == game) Fill(b);
        return component;
    }

    // One object a name in each scene, placed where the scene's scripts look for it.
    static GameObject Obj(string name)
    {
        if (made.TryGetValue(name, out var go)) return go;
        // The object is registered before its parent is looked up, so the nested calls for
        // ScrollView, LevelButtons or RotateCircleN make each parent only once.
        made[name] = go = new GameObject(name);
        var m = Regex.Match(name, @"^(Hex|HexButton)(\d+)$");
        if (name == "LevelButtons") go.transform.parent = Obj("ScrollView").transform;
        else if (name == "ScrollView") go.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        else if (m.Success && m.Groups[1].Value == "Hex")
        {
            // A hex lies on the board, just behind the rotate circle that turns it.
            go.transform.parent = Obj("RotateCircle" + m.Groups[2].Value).transform;
            // At z 1, behind its circle, a hex loses a tap to the circle, because the ray
            // intersection picks the lowest z.
            go.transform.localPosition = new Vector3(0, 0, 1);
        }
        else if (m.Success)
        {
            // The level buttons stand in a column, level 1 at the top, 116 units apart.
            go.transform.parent = Obj("LevelButtons").transform;
            // HexButton1 sits at y 5343, HexButton2 at 5227, and HexButton80 at 5343 - 116 * 79 =
            // -3821.
            go.transform.localPosition = new Vector3(0, 5343 - 116 * (int.Parse(m.Groups[2].Value) - 1), 0);
        }
        return go;
    }

    // A piece of the board: what the scripts look up on a GameObject.
    static GameObject Part(string name)
    {
        var go = Obj(name);
        foreach (var type in new[] { typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(TrailRenderer), typeof(ParticleSystem) })
            if (go.GetComponent(type) == null) go.AddComponent(type);
        return go;
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        bool contact = new[] { "tap", "hit", "enter", "exit", "offscreen" }.Contains(words[0]);
        GameObject a = contact ? Find(words.ElementAtOrDefault(1)) : null, b = contact && words.Length > 2 ? Other(words[2]) : null;
        switch (words[0])
        {
            case "wait":
                // Seconds become frames at 60 a second: wait 1.5 runs 90 frames, and wait 0.01
                // rounds 0.6 up to 1. The invariant culture keeps the decimal point fixed whatever
                // the locale.
                int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60);
                for (int i = 0; i < frames; i++) PlayerLoop.RunFrame();
                break;
            case "press":
                // For TapPlayButton the button name is PlayButton. A method name not of the form
                // TapXButton gives an empty button name, which matches no made object, so the call
                // goes ahead.
                var method = script == null ? null : script.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
                var button = Regex.Match(words[1], @"^Tap(\w+Button)$").Groups[1].Value;
                if (method == null) Console.WriteLine("  no button calls " + words[1]);
                else if (made.TryGetValue(button, out var shown) && !shown.activeInHierarchy)
                    Console.WriteLine("  " + button + " is not shown: nothing is pressed");
                else
                {
                    // An exception thrown by the method is logged and the loop carries on; no
                    // frame runs after a press.
                    try { method.Invoke(script, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                }
                break;
            case "tap" when a != null:
                // The press is recorded for the next frame and one frame then runs, so
                // GetMouseButtonDown is true during exactly that frame.
                Input.PressMouse(Camera.main.WorldToScreenPoint(a.transform.position));
                PlayerLoop.RunFrame();
                break;
            case "hit" when a != null && b != null:
                a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
                b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
                break;
            case "enter" when a != null && b != null:
            case "exit" when a != null && b != null:
                string message = words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                // Other always gives b a collider, but a may have none, and then null is passed to
                // b.
                a.SendMessage(message, b.GetComponent<Collider2D>());
                b.SendMessage(message, a.GetComponent<Collider2D>());
                break;
            case "offscreen" when a != null:
                a.SendMessage("OnBecameInvisible", null);
                break;
            case "show":
                Show();
                break;
            // A contact command whose first object was not found, or that lacks its second name,
            // ends here; only the first case has printed a message.
            case var _ when contact:
                break;
            default:
                Console.WriteLine("  unknown command: " + line);
                break;
        }
    }

    static GameObject Find(string name)
    {
        var go = name == null ? null : GameObject.Find(name);
        if (go == null) Console.WriteLine("  no active object " + name);
        return go;
    }

    // The other side of a contact: a hazard, pickup or zone that the scene holds and no script
    // names (DeathBall1, PaintBallGreen, TriggerHex1, ...) is made when first touched.
    static GameObject Other(string name)
    {
        // GameObject.Find skips an inactive object made earlier in this scene, but Obj returns it
        // from the map and it gets a collider.
        var go = GameObject.Find(name);
        if (go == null)
        {
            go = Obj(name);
            if (go.GetComponent<Collider2D>() == null) go.AddComponent<Collider2D>();
        }
        return go;
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
        var data = DataScript.data;
        // Any DataScript field missing from level1Unlocked to level100Unlocked would break this
        // lookup by name.
        var unlocked = Enumerable.Range(1, 100).Where(n => (bool)typeof(DataScript).GetField("level" + n + "Unlocked").GetValue(data));
        Console.WriteLine("  levelSelected " + data.levelSelected + ", unlocked: " + string.Join(" ", unlocked));
    }
}
