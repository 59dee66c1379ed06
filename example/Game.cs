// The start: plays the engine's part for the scripts in src/. Registers the scenes, runs the
// frames and feeds the player's input, one command a line from standard input (see README).
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Seconds per frame. Each of call, set, key and tap advances one frame. Wait runs frames until
    /// the seconds are covered: wait 2 runs 128 frames, and wait 0.1 runs 7, because 7/64 is the
    /// first multiple of 1/64 past 0.1.
    /// </summary>
    public const float Delta = 1f / 64;

    public static void Main()
    {
        // Commands are read until input ends or a script's Application.Quit sets Engine.quit.
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    // A fresh run: the scene list, empty PlayerPrefs, the main menu and its first frame.
    public static void Start()
    {
        Engine.Reset();
        Engine.scenes.Add(("Main Menu", Scenes.Menu));
        for (int n = 1; n <= 10; n++)
        {
            // A copy for each iteration. The for loop's n is one variable shared by all the
            // lambdas, so without the copy each would see 11 after the loop and ask for a level
            // past the password list.
            int level = n;
            Engine.scenes.Add(("Level " + n, () => Scenes.Level(level)));
        }
        Engine.scenes.Add(("Tutorial", Scenes.Tutorial));
        // LoadLevel only records the index. The Frame below performs the load, builds the menu and
        // makes its first Start and Update calls.
        Application.LoadLevel(0);
        Engine.Frame(Delta);
    }

    public static void Run(string line)
    {
        // Runs of spaces give no empty words, so words[0] is the command. A blank line does
        // nothing, not even a frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "call": Call(words[1], words[2], words.Skip(3).ToArray()); break;
                case "set": Set(words[1], words[2]); break;
                // KeyCode has only Escape, so any other word fails to parse and the line is
                // rejected. Frame clears the key, so it is held for one frame.
                case "key": Input.keyDown = Enum.Parse<KeyCode>(words[1]); break;
                case "tap": Input.touchCount = 1; break;
                case "move":
                    // Move changes the position without running a frame, so a test follows it with
                    // a wait before Update sees it.
                    GameObject.Find(words[1]).transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
                    return;
                case "wait":
                    for (float t = 0; t < float.Parse(words[1]); t += Delta) Engine.Frame(Delta);
                    return;
                case "show": Console.Write(Show()); return;
                default: throw new FormatException();
            }
            Engine.Frame(Delta);
        }
        catch (Exception)
        {
            // Unknown commands, missing words, numbers that don't parse and objects that Find
            // can't see all end here: the line is reported and no frame runs. An exception thrown
            // inside a script's method is caught by Engine.Call and doesn't reach here.
            Console.WriteLine("can't read: " + line);
        }
    }

    // What a button does: the public method of a script on the active object, with its argument.
    static void Call(string name, string method, string[] args)
    {
        // Find sees only active objects, so a hidden name gives null and a NullReferenceException,
        // which Run reports. Scripts are tried in the order they were added, and the first that
        // declares a match wins.
        foreach (var script in GameObject.Find(name).GetComponents<MonoBehaviour>())
        {
            // DeclaredOnly leaves out inherited methods such as Invoke. Overloads are told apart
            // only by their parameter count.
            var m = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .FirstOrDefault(info => info.Name == method && info.GetParameters().Length == args.Length);
            if (m == null) continue;
            // Each word is converted to its parameter's type, so call Levels start 2 passes the
            // int 2. A word that won't convert throws before the method runs.
            Engine.Call(script, m, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
            return;
        }
        throw new MissingMethodException(name, method);
    }

    // A public static flag that code outside these files raises, e.g. GameManager.loose.
    static void Set(string name, string value)
    {
        // Only the first two parts are used: a type looked up by name in the scripts' assembly,
        // and one of its public static fields.
        var parts = name.Split('.');
        var field = typeof(GameManager).Assembly.GetType(parts[0]).GetField(parts[1], BindingFlags.Public | BindingFlags.Static);
        field.SetValue(null, Convert.ChangeType(value, field.FieldType));
    }

    public static string Show()
    {
        // Prints the scene without running a frame: a header line, then each active object with
        // the values of the components it has.
        var s = new StringBuilder($"scene {Application.loadedLevel} {Engine.scenes[Application.loadedLevel].name}, timeScale {Time.timeScale}\n");
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            s.Append("  " + o.name);
            if (o.GetComponent<Text>() is Text text) s.Append($" \"{text.text}\"");
            if (o.GetComponent<AudioSource>() is AudioSource audio) s.Append(" mute " + audio.mute);
            if (o.GetComponent<Animation>() is Animation animation) s.Append(" playing " + animation.clip);
            if (o.GetComponent<Animator>() is Animator animator) s.Append(" animator " + (animator.enabled ? "on" : "off"));
            if (o.GetComponent<FPSPlayer>() is FPSPlayer player) s.Append(" hitPoints " + player.hitPoints);
            if (o.GetComponent<WeaponBehavior>() is WeaponBehavior weapon) s.Append(" bulletsLeft " + weapon.bulletsLeft);
            s.AppendLine();
        }
        return s.ToString();
    }
}
