// The start: plays the Unity player's part (see README.md, "Start"). Loads the scene listing, then reads
// commands from standard input, one a line: frames N, seconds S, click PATH, tap X Y, press X Y, release, key NAME, show [PATH],
// load PREFAB, quit.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main plays the Unity player's part: it loads a scene, then turns each line of standard input
/// into StandIn calls; most commands end by running one frame, so the next command sees their
/// result.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // With no argument the host opens sceneGame.
        string scene = args.Length > 0 ? args[0] : "sceneGame";
        // The listing is looked for at <base directory>/Scenes/<name>.scene; without it, no scene
        // loads, but commands still run against an empty world.
        if (File.Exists(Path.Combine(AppContext.BaseDirectory, "Scenes", scene + ".scene")))
            SceneManager.LoadScene(scene);
        else
            Console.WriteLine("host: no scene listing " + scene + "; the world starts empty");

        string line;
        // QuitRequested is tested before ReadLine, so once StandIn reports a quit, no further line
        // is read; end of input also ends the loop.
        while (!StandIn.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Splits into at most two parts, the command and the rest, so a path with spaces stays
            // whole: "click UI Root/Panel/OK" gives "click" and "UI Root/Panel/OK"; "show" alone
            // gives one word and an empty argument.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "frames":
                    // The count goes to int.Parse with the invariant culture; text that isn't a
                    // whole number throws, and nothing in Main catches it.
                    StandIn.RunFrames(int.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "seconds":
                    // Seconds become frames at 60 a second, rounded: 2.5 gives 150 frames, 0.005
                    // gives 0.3 and so no frame.
                    StandIn.RunFrames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60f));
                    break;
                case "click":
                    Click(arg);
                    break;
                case "tap":
                    // Two numbers are read from the argument; words after them are ignored.
                    string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    StandIn.Tap(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                    StandIn.RunFrames(1);
                    break;
                case "press":
                    string[] pxy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    StandIn.Press(float.Parse(pxy[0], CultureInfo.InvariantCulture), float.Parse(pxy[1], CultureInfo.InvariantCulture));
                    StandIn.RunFrames(1);
                    break;
                case "release":
                    StandIn.Release();
                    StandIn.RunFrames(1);
                    break;
                case "key":
                    // The name is matched to KeyCode ignoring case, so "space" and "Space" both
                    // work; Enum.TryParse also takes a number string.
                    if (Enum.TryParse(arg, true, out KeyCode key))
                    {
                        StandIn.PressKey(key);
                        StandIn.RunFrames(1);
                    }
                    else
                        Console.WriteLine("host: no key " + arg);
                    break;
                case "show":
                    Show(arg);
                    break;
                case "load":
                    Load(arg);
                    break;
                case "quit":
                    StandIn.Quit();
                    // Both ways out call StandIn.Quit before returning 0: here at once, or after
                    // the loop when input ends or a quit was requested.
                    return 0;
                default:
                    Console.WriteLine("host: unknown command " + words[0]);
                    break;
            }
        }
        StandIn.Quit();
        return 0;
    }

    // An NGUI tap on a widget: press, release, click, sent to the object; then one frame runs.
    static void Click(string path)
    {
        // GameObject.Find sees only active objects, and a path with slashes is followed down the
        // hierarchy.
        GameObject go = GameObject.Find(path);
        if (go == null)
        {
            Console.WriteLine("host: no active object " + path);
            return;
        }
        // DontRequireReceiver lets objects without OnPress or OnClick handlers take the messages
        // silently; the order follows a finger going down, up, then the click.
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        StandIn.RunFrames(1);
    }

    // Instantiates a prefab under UI Root, as a scene holding it would.
    static void Load(string path)
    {
        // The path is relative to a Resources folder, without extension; an asset that isn't a
        // GameObject counts as missing.
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
        {
            Console.WriteLine("host: no prefab " + path);
            return;
        }
        GameObject root = GameObject.Find("UI Root");
        // Without an active UI Root the copy goes to the scene root; false keeps the prefab's
        // local position, rotation and scale under the parent. No frame runs here.
        GameObject.Instantiate(prefab, root != null ? root.transform : null, false);
    }

    // The screen as text: the active objects under PATH (all when empty), with label text, sprite name and widget alpha.
    static void Show(string path)
    {
        var sb = new StringBuilder();
        if (path.Length == 0)
        {
            // With no path, every root StandIn lists is printed in turn.
            foreach (GameObject go in StandIn.Roots())
                Tree(go.transform, 0, sb);
        }
        else
        {
            GameObject go = GameObject.Find(path);
            if (go == null)
                sb.AppendLine("host: no active object " + path);
            else
                Tree(go.transform, 0, sb);
        }
        // All text, including the not-found message, is written in one piece once the tree is
        // built.
        Console.Write(sb.ToString());
    }

    static void Tree(Transform t, int depth, StringBuilder sb)
    {
        // An inactive object hides its whole subtree, children included.
        if (!t.gameObject.activeInHierarchy)
            return;
        // Indents two spaces per level: an object at depth 2 starts after four spaces.
        sb.Append(' ', depth * 2).Append(t.name);
        foreach (Component c in t.GetComponents<Component>())
        {
            // Every component is probed, so an object whose components expose several of these
            // members prints each one found.
            object text = Member(c, "text"), sprite = Member(c, "spriteName"), alpha = Member(c, "alpha");
            if (text is string s)
                sb.Append("  text=\"").Append(s.Replace("\n", "\\n")).Append('"');
            if (sprite is string sn)
                sb.Append("  sprite=").Append(sn);
            // Alpha is printed only when it is a float below 1, with up to two decimals: 0.456
            // prints as 0.46, and a fully opaque widget prints none.
            if (alpha is float a && a < 1f)
                sb.Append("  alpha=").Append(a.ToString("0.##", CultureInfo.InvariantCulture));
        }
        sb.AppendLine();
        // Enumerating a Transform visits its direct children in order, and the recursion goes
        // depth-first.
        foreach (Transform child in t)
            Tree(child, depth + 1, sb);
    }

    // A member read by name, as NGUI's widgets are another stand-in.
    static object Member(Component c, string name)
    {
        // Only public instance members are seen; static or non-public ones with the same name are
        // skipped.
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
        PropertyInfo p = c.GetType().GetProperty(name, flags);
        // A property with index parameters can't be read without them, so it counts as absent.
        if (p != null && p.GetIndexParameters().Length == 0)
            return p.GetValue(c);
        FieldInfo f = c.GetType().GetField(name, flags);
        // Null when neither a property nor a field matches; the type tests in Tree treat that as
        // nothing to print.
        return f != null ? f.GetValue(c) : null;
    }
}
