// The console host: plays the Unity player's part, driving the scenes by typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The invariant culture makes "2.5" parse and print with a dot, whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Main()
    {
        // Game code that formats or parses without naming a culture then behaves the same way.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = Inv;
        // Scenes must be registered before any scene is loaded by name.
        Scenes.Register();
        Engine.LoadScene("Conver");
        string line;
        // The session ends at end of input, at "quit", or once the engine has quit.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            if (!Command(line)) break;
    }

    // Runs one typed line; false once the session should end.
    public static bool Command(string line)
    {
        Console.WriteLine("> " + line);
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are skipped without a Step.
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        if (a[0] == "quit") return false;
        try
        {
            // "wait N" passes the number to Engine.Run and takes no extra Step. A missing or bad
            // number throws and is reported below.
            if (a[0] == "wait") Engine.Run(F(a[1]));
            else if (Run(a)) Engine.Step();
        }
        catch (Exception e)
        {
            // Reflection wraps a failure in TargetInvocationException, so unwrapping shows the
            // game's own exception.
            e = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
        return !Engine.HasQuit;
    }

    // One command but wait; true when it is to end with a Step.
    static bool Run(string[] a)
    {
        GameObject g = null;
        if (a.Length > 1 && a[0] is "tap" or "down" or "up" or "move" or "show" or "send")
        {
            // NAME may hold spaces ("Main Camera"): the longest run of words naming an object.
            int n = a.Length - 1;
            // The longest prefix is tried first. For "move Main Camera 1 2 3", n runs 5, 4, 3,
            // matches at 2, and the loop's decrement leaves n at 1.
            for (; n >= 1 && g == null; n--) g = Engine.FindAny(string.Join(" ", a, 1, n));
            // This returns true, so an unknown name still costs a Step.
            if (g == null) { Console.WriteLine("no object " + string.Join(" ", a, 1, a.Length - 1)); return true; }
            // With n at 1, Skip(3) keeps "1 2 3". The name becomes the single word a[1], so
            // arguments start at a[2].
            a = new[] { a[0], g.name }.Concat(a.Skip(n + 2)).ToArray();
        }
        switch (a[0])
        {
            case "tap":
                // The inner Step lets one frame see the button held, and the outer Step follows
                // the release.
                if (Push(g, true)) { Engine.Step(); Push(g, false); }
                else Console.WriteLine(a[1] + " is no button");
                break;
            case "down":
            case "up":
                if (!Push(g, a[0] == "down")) Console.WriteLine(a[1] + " is no button");
                break;
            case "key":
                // Key names match KeyCode ignoring case.
                var key = Enum.Parse<KeyCode>(a[1], true);
                if (a.Length > 2 && a[2] == "up") Input.Release(key); else Input.Press(key);
                break;
            case "axis": Input.SetAxis(a[1], F(a[2])); break;
            case "mouse": Input.mousePosition = new Vector3(F(a[1]), 0, 0); break;
            case "move":
                g.transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
                if (a.Length > 5) g.transform.rotation = Quaternion.Euler(0, F(a[5]), 0);
                break;
            case "show": Show(g); break;
            case "send":
                // Extra words become one string: "send car Foo a b" calls Foo with "a b".
                if (a.Length > 3) g.SendMessage(a[2], string.Join(" ", a, 3, a.Length - 3));
                else g.SendMessage(a[2]);
                break;
            case "scene": Engine.LoadScene(a[1]); break;
            case "pref": Console.WriteLine(a[1] + " = " + PlayerPrefs.GetInt(a[1], 0)); break;
            // Returning false only skips the Step; Command keeps the session going.
            default: Console.WriteLine("unknown command " + a[0]); return false;
        }
        return true;
    }

    // Presses or releases the object's tk2dUIItem or tk2dButton; false when it has neither.
    static bool Push(GameObject g, bool down)
    {
        var item = g.GetComponent<tk2dUIItem>();
        var button = g.GetComponent<tk2dButton>();
        // An object with both components is driven only through its tk2dUIItem.
        if (item != null) { if (down) item.Press(); else item.Release(); }
        else if (button != null) { if (down) button.Press(); else button.Release(); }
        return item != null || button != null;
    }

    static float F(string s) => float.Parse(s, Inv);

    // Transform on one line, then one line per other component with its readable public members.
    static void Show(GameObject g)
    {
        var t = g.transform;
        Console.WriteLine($"{g.name}: pos {Fmt(t.position)} rot {Fmt(t.eulerAngles)} scale {Fmt(t.localScale)} active {g.activeSelf}");
        foreach (var c in g.GetComponents<Component>())
        {
            if (c is Transform) continue;
            var parts = new List<string>();
            var ty = c.GetType();
            foreach (var f in ty.GetFields(BindingFlags.Public | BindingFlags.Instance))
                Member(parts, f.Name, f.FieldType, f.DeclaringType, () => f.GetValue(c));
            // Indexers are skipped because GetValue would need index arguments.
            foreach (var p in ty.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.CanRead && p.GetIndexParameters().Length == 0 && p.Name != "material" && p.Name != "materials")
                    Member(parts, p.Name, p.PropertyType, p.DeclaringType, () => p.GetValue(c));
            Console.WriteLine("  " + ty.Name + ": " + string.Join(" ", parts));
        }
    }

    static void Member(List<string> parts, string name, Type type, Type owner, Func<object> get)
    {
        // Component and Object members (name, tag, gameObject, transform) are the same everywhere.
        if (owner == typeof(Component) || owner == typeof(UnityEngine.Object)) return;
        // Only values that fit on one line pass. Other structs, such as Quaternion, and
        // collections are left out.
        bool plain = type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3)
            || type == typeof(Color) || type == typeof(Rect) || typeof(UnityEngine.Object).IsAssignableFrom(type);
        if (!plain) return;
        // A getter that throws drops only its own member.
        try { parts.Add(name + "=" + Fmt(get())); } catch { }
    }

    static string Fmt(object v)
    {
        switch (v)
        {
            case null: return "null";
            // At most three decimals are kept and trailing zeros are dropped: 2f prints "2" and
            // 0.12345f prints "0.123".
            case float f: return f.ToString("0.###", Inv);
            case double d: return d.ToString("0.###", Inv);
            case string s: return "\"" + s + "\"";
            case Vector3 p: return $"({Fmt(p.x)}, {Fmt(p.y)}, {Fmt(p.z)})";
            case Color c: return $"({Fmt(c.r)}, {Fmt(c.g)}, {Fmt(c.b)}, {Fmt(c.a)})";
            case Rect r: return $"({Fmt(r.x)}, {Fmt(r.y)}, {Fmt(r.width)}, {Fmt(r.height)})";
            // v is non-null here, so o == null can only be true through UnityEngine.Object's
            // equality, which treats a destroyed object as null. Unnamed objects show their type.
            case UnityEngine.Object o: return o == null ? "null" : o.name != "" ? o.name : "(" + o.GetType().Name + ")";
            // bool is not IFormattable and falls through to ToString.
            case IFormattable x: return x.ToString(null, Inv);
            default: return v.ToString();
        }
    }
}
