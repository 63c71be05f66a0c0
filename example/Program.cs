/*
 * Registers a builder for each scene name, loads MainMenu and then plays commands read from
 * standard input, one per line. Text after '#' is dropped and blank lines are skipped. tap, touch,
 * drag and release are each followed by one frame. wait, show and unknown commands continue past
 * that frame step. A failing command prints its error and no frame passes. Tap finds a component
 * type by name through reflection and calls a public method on the first active instance, and Show
 * prints each visible UI object's text, fill, sprite, lock and scale.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the two scenes, loads MainMenu and plays typed commands, one a line.
/// </summary>
public static class Program
{
    public static void Register()
    {
        Host.Register("MainMenu", MainMenuScene.Build);
        Host.Register("GamePlay", GamePlayScene.Build);
    }

    public static void Main()
    {
        // With the invariant culture, numbers print with a '.' decimal separator, as in "0.50".
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Register();
        SceneManager.LoadScene("MainMenu");
        // LoadScene finishes on a later frame, so one frame passes before the first command is
        // read.
        Host.Frames(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Everything from the first '#' on is cut, so "wait 2 # let it spawn" becomes "wait
            // 2".
            line = line.Split('#')[0].Trim();
            if (line.Length == 0) continue;
            Console.WriteLine("> " + line);
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A missing word throws IndexOutOfRange and bad text throws FormatException. Both are
            // caught below.
            float At(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            try
            {
                switch (words[0])
                {
                    // The words after the second are joined by single spaces into one argument, so
                    // "tap X.Y Car 1" passes "Car 1".
                    case "tap": Tap(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null); break;
                    case "touch": CF2Input.Press(At(1), At(2)); break;
                    case "drag": CF2Input.Move(At(1), At(2)); break;
                    case "release": CF2Input.Release(); break;
                    // continue skips the frame step at the bottom, so a wait advances only by
                    // Host.Seconds.
                    case "wait": Host.Seconds(At(1)); continue;
                    case "show": Show(); continue;
                    default: Console.WriteLine("unknown command: " + words[0]); continue;
                }
            }
            catch (Exception e)
            {
                // method.Invoke wraps the called method's exception in a
                // TargetInvocationException, so the inner message is printed when there is one.
                Console.WriteLine("cannot run '" + line + "': " + (e.InnerException ?? e).Message);
                continue;
            }
            // Tap's own "unknown ..." messages return normally, so even then a frame passes.
            Host.Frames(1);
        }
    }

    /// <summary>Calls Type.Method on the first active component of that type, as a button's click does.</summary>
    public static void Tap(string call, string arg)
    {
        // The type is found by simple name across every loaded assembly, taking the first
        // Component subclass with that name.
        var parts = call.Split('.');
        var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == parts[0] && typeof(Component).IsAssignableFrom(t));
        // "Type.Method" must split into exactly two parts, so "A.B.C" is reported as an unknown
        // type.
        if (type == null || parts.Length != 2) { Console.WriteLine("unknown type: " + call); return; }
        // The first active object in Host.Objects order with a matching component is used.
        var target = Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
        // The method is matched on name and parameter count only: no argument means 0 parameters,
        // an argument means 1. Among overloads with the same count, GetMethods' first one wins.
        var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (target == null) { Console.WriteLine("no active " + type.Name + " in the scene"); return; }
        if (method == null) { Console.WriteLine("unknown method: " + call); return; }
        object value = null;
        if (arg != null)
        {
            var p = method.GetParameters()[0].ParameterType;
            if (p == typeof(GameObject))
            {
                // A GameObject argument is the first object with that name, whether or not it is
                // active.
                value = Host.Objects.FirstOrDefault(o => o.name == arg);
                if (value == null) { Console.WriteLine("no object named " + arg); return; }
            }
            else value = p == typeof(string) ? arg : Convert.ChangeType(arg, p, CultureInfo.InvariantCulture);
        }
        // A null value means no argument is passed.
        method.Invoke(target, value == null ? null : new[] { value });
    }

    /// <summary>The screen as text: every active object with a Text, Image or Button.</summary>
    public static void Show()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (var o in Host.Objects.Where(o => o.activeInHierarchy))
        {
            // Only the parent's total scale is checked. A scale-0 panel is still printed with
            // "scale 0.00", but its children are hidden.
            if (o.transform.parent != null && Scale(o.transform.parent) < 0.005f) continue;
            var text = o.GetComponent<Text>();
            var image = o.GetComponent<Image>();
            var button = o.GetComponent<Button>();
            string s = "";
            if (text != null && text.enabled) s += " \"" + text.text + "\"";
            // The fill is shown only below 1, e.g. " fill 0.50", and the sprite name only when a
            // sprite is set.
            if (image != null && image.enabled) s += (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00") : "") + (image.sprite ? " " + image.sprite.name : "");
            if (button != null && button.enabled && !button.interactable) s += " locked";
            // Objects with no enabled Text, Image or Button are left out.
            if ((text == null || !text.enabled) && (image == null || !image.enabled) && (button == null || !button.enabled)) continue;
            var scale = Scale(o.transform);
            // The scale is shown only when it differs from 1 by more than 0.005.
            if (Math.Abs(scale - 1) > 0.005f) s += " scale " + scale.ToString("0.00");
            Console.WriteLine("  " + o.name + ":" + s);
        }
    }

    /// <summary>
    /// Multiplies localScale.x up the parent chain, so a scale-1 child of a 0.01 canvas gives 0.01.
    /// Only the x axis is used.
    /// </summary>
    static float Scale(Transform t) => t.localScale.x * (t.parent == null ? 1 : Scale(t.parent));
}
