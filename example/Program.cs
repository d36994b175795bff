// The host's part: starts a scene by build index, runs frames at 60 a second and reads typed
// commands, printing after each what changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Only the Application.quitting handler sets this. The command loop tests it before reading
    /// each line, so a quit during a command ends the loop after that command's changes are
    /// printed.
    /// </summary>
    static bool quit;

    static Program()
    {
        Application.quitting += () => quit = true;
        // Prints each play-state change of any AudioSource as it is raised, so sounds appear in
        // the output mixed with the lines of the command that caused them. A source without a clip
        // prints empty parentheses.
        AudioSource.playStateChanged += s => Console.WriteLine($"sound {(s.isPlaying ? "started" : "stopped")}: {s.name} ({s.clip?.name})");
    }

    public static void Main(string[] args)
    {
        // Both the current and the default thread culture become nl-NL, so text the scripts build
        // from numbers uses a decimal comma. Typed command numbers still go through Number with
        // the invariant culture.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("nl-NL");
        Scenes.Register();
        // The first argument picks the build index, 0 if there is none. It is parsed outside the
        // loop's try, so a non-numeric argument ends the program with a FormatException.
        SceneManager.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        // One frame runs before the first snapshot, so texts set during that frame count as the
        // starting state and are not printed as changes.
        Engine.Frame();
        var texts = Texts();
        string line;
        // Stops on the quit flag, at end of input (ReadLine returns null) or on a line that reads
        // quit after trimming.
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                // Splits into at most three parts: the command, its argument and the untouched
                // rest. For example, "type InputKoeler 12 5" gives type, InputKoeler and "12 5".
                Run(line.Trim().Split(' ', 3));
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException)
            {
                // Only these exception types are reported, on a line starting with "?". Any other
                // type leaves the loop and ends the program.
                Console.WriteLine("? " + line + " (" + e.Message + ")");
            }
            var now = Texts();
            // Prints each text that is new or differs from the previous snapshot, but only when
            // the first object with that name is active in the hierarchy.
            foreach (var t in now.Where(t => (!texts.TryGetValue(t.Key, out string old) || old != t.Value) && Find(t.Key).activeInHierarchy))
                Console.WriteLine(t.Key + ": " + t.Value.TrimEnd());
            // The new snapshot becomes the baseline even for texts that were not printed. A change
            // made while its object was hidden is therefore not printed later, when the object is
            // shown.
            texts = now;
        }
    }

    /// <summary>The text of each text and input field, by object name.</summary>
    static Dictionary<string, string> Texts() => Engine.Objects.SelectMany(o => o.GetComponents<Component>())
        .Where(c => c is TextMeshProUGUI || c is InputField).GroupBy(c => c.name)
        .ToDictionary(g => g.Key, g => g.Last() is InputField f ? f.text : ((TextMeshProUGUI)g.Last()).text);

    /// <summary>
    /// Returns the first object with the name. An unknown name throws ArgumentException, which the
    /// loop reports instead of ending.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// Reads numbers with the invariant culture, so "0.5" is one half. A comma counts as a group
    /// separator, so "0,5" reads as 5.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Run(string[] words)
    {
        // A missing argument becomes the empty string.
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // Passes the number to Engine.Run unchanged.
                Engine.Run(Number(arg));
                break;
            case "key":
                // Matches KeyCode names with case. An unknown name throws ArgumentException, which
                // the loop reports.
                var key = Enum.Parse<KeyCode>(arg);
                Input.Press(key);
                // The key stays down for the given time, but never less than 1/60. For example,
                // "key Space 0.001" still holds it for 1/60, and with no time given it is exactly
                // 1/60.
                Engine.Run(words.Length > 2 ? Math.Max(Number(words[2]), 1f / 60f) : 1f / 60f);
                Input.Release(key);
                break;
            case "axis":
                // The axis name may contain spaces, so the words after the command are joined
                // again and cut at the last space. For example, "axis Mouse X 0.5" gives the name
                // "Mouse X" and the value 0.5. With no space the cut is -1, and Substring throws
                // an ArgumentException subtype that the loop reports. No frame runs for this
                // command.
                string axis = string.Join(' ', words.Skip(1));
                int cut = axis.LastIndexOf(' ');
                Input.SetAxis(axis.Substring(0, cut), Number(axis.Substring(cut + 1)));
                break;
            case "click":
                // The named object becomes Physics.pointed before Input.Click, then one frame
                // runs.
                Physics.pointed = Find(arg);
                Input.Click();
                Engine.Frame();
                break;
            case "button":
                var button = Find(arg);
                // Rejects objects that are hidden in the hierarchy or have no Button component.
                if (!button.activeInHierarchy || button.GetComponent<Button>() == null)
                    throw new ArgumentException(arg + " is not a shown button");
                // Selects the button before its listeners run, so any that read
                // currentSelectedGameObject see this button.
                EventSystem.current.currentSelectedGameObject = button;
                // A listener's exception is logged rather than reported on a "?" line, and the
                // frame below still runs.
                try { button.GetComponent<Button>().onClick.Invoke(); }
                catch (Exception e) { Debug.LogException(e); }
                Engine.Frame();
                break;
            case "type":
                // Replaces the field's text with the rest of the line, spaces included, or empties
                // it when nothing follows.
                Find(arg).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
                Engine.Frame();
                break;
            case "show":
                Show(Find(arg));
                break;
            default:
                throw new ArgumentException("commands: wait, key, axis, click, button, type, show, quit");
        }
    }

    /// <summary>Prints whether the object is active and its components' public state.</summary>
    static void Show(GameObject o)
    {
        // Distinguishes three states: active in the hierarchy, active itself under an inactive
        // parent, or inactive itself.
        Console.WriteLine($"{o.name}: {(o.activeInHierarchy ? "active" : o.activeSelf ? "active, under a hidden parent" : "hidden")}");
        foreach (Component c in o.GetComponents<Component>())
        {
            // Collects public instance fields and public instance properties. Properties declared
            // in the UnityEngine namespace are kept only from Transform, AudioSource and
            // AudioClip. Name, gameObject and transform are skipped, and any value that Format
            // turns into null is dropped.
            var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.DeclaringType.Namespace != "UnityEngine" || p.DeclaringType == typeof(Transform) || p.DeclaringType == typeof(AudioSource) || p.DeclaringType == typeof(AudioClip))
                    .Select(p => (p.Name, p.GetValue(c))))
                .Where(v => v.Name != "name" && v.Name != "gameObject" && v.Name != "transform")
                .Select(v => (v.Name, Text: Format(v.Item2))).Where(v => v.Text != null);
            Console.WriteLine($"  {c.GetType().Name}: {string.Join(", ", values.Select(v => v.Name + " " + v.Text))}");
        }
    }

    static string Format(object value)
    {
        if (value == null) return "null";
        if (value is UnityEngine.Object u) return u.name;
        if (value is string s) return "\"" + s.TrimEnd() + "\"";
        // Strings are handled before this test because a string is also IEnumerable; every other
        // collection is left out.
        if (value is IEnumerable) return null;
        // Prints a value only if its type, or a base below object or ValueType, declares ToString.
        // For example, a float 0.5 prints "0.5", while a struct without its own ToString is
        // dropped.
        var declaring = value.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType;
        return declaring == typeof(object) || declaring == typeof(ValueType) ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
