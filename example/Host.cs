// The host's part: starts the game at scene 0, runs its frames and hands in what a player does,
// read one command a line from standard input (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using InControl;
using UnityEngine;

/// <summary>
/// Reads commands from standard input and turns them into frames, input states, contacts and
/// reflective calls and reads on the built scenes; every failure is caught in Do and printed.
/// </summary>
public static class Host
{
    public static void Main()
    {
        // The game is built and launched before the first command is read, so the first command
        // already finds the objects of scene 0.
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Do(line);
        // Reached when input runs out without a quit request, so the end of input ends the game
        // the same way a quit command does.
        if (!Engine.QuitRequested) Application.Quit();
    }

    public static void Start()
    {
        // Scenes and the builder must be set before Launch, which starts at index 0 of this list:
        // "LanguageSelect".
        Engine.Scenes = Scenes.BuildList();
        Engine.Build = Scenes.Build;
        Engine.Launch(0);
    }

    public static void Do(string line)
    {
        // At most three words are taken, and the third keeps any spaces that follow, so "collide
        // Player Ground" yields the command and both object names.
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # are skipped without touching the
        // game.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            switch (words[0])
            {
                // Substring(6) drops "click " so everything after it, spaces included, reaches
                // Click: "click MainMenu.Load Level3" passes "MainMenu.Load Level3".
                case "click": Click(line.Trim().Substring(6)); break;
                // A press holds the action for exactly one frame and then releases it, while hold
                // and release leave the state in place until the opposite command.
                case "press": PlayerAction.Hold(words[1], true); Engine.Frame(); PlayerAction.Hold(words[1], false); break;
                case "hold": PlayerAction.Hold(words[1], true); break;
                case "release": PlayerAction.Hold(words[1], false); break;
                case "trigger": Meet(words[1], words[2], "OnTriggerEnter2D"); break;
                case "collide": Meet(words[1], words[2], "OnCollisionEnter2D"); break;
                // The invariant culture makes "0.5" parse with a decimal point whatever the
                // machine's locale.
                case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                // Like click, "print " is six characters long, so the rest of the line is the path
                // that Read resolves.
                case "print": string path = line.Trim().Substring(6).Trim(); Console.WriteLine(path + " = " + Show(Read(path))); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("Unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps a method's own exception in TargetInvocationException, so the inner
            // message is printed to show what the called game code reported.
            Console.WriteLine("Cannot " + line.Trim() + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
    }

    static GameObject Named(string name)
    {
        // The ArgumentException ends the command and is printed by Do's catch as "Cannot …".
        return Engine.FindAny(name) ?? throw new ArgumentException("no object named " + name);
    }

    // A UI button's OnClick entry: a public method of a component on that object.
    static void Click(string target)
    {
        // The first dot splits the object name from the method: "MainMenu.Load Level3" gives
        // object "MainMenu", method "Load" and argument "Level3".
        int dot = target.IndexOf('.');
        string[] call = target.Substring(dot + 1).Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string method = call[0], argument = call.Length > 1 ? call[1] : null;
        // Components are tried in the order the object returns them, and the first one with a
        // public instance method of that name receives the call.
        foreach (MonoBehaviour mb in Named(target.Substring(0, dot)).GetComponents<MonoBehaviour>())
        {
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (m == null) continue;
            ParameterInfo[] p = m.GetParameters();
            // Only the first parameter is filled, converted from the argument text with the
            // invariant culture, so "3" becomes the int 3 for an int parameter.
            m.Invoke(mb, p.Length == 0 ? null : new[] { Convert.ChangeType(argument, p[0].ParameterType, CultureInfo.InvariantCulture) });
            return;
        }
        throw new ArgumentException("no public method " + method + " on " + target.Substring(0, dot));
    }

    static void Meet(string a, string b, string message)
    {
        // Both names are resolved before any message is sent, so a missing second object sends
        // nothing to the first.
        GameObject first = Named(a), second = Named(b);
        // Each side receives the other as its contact: first gets second's collider data, then
        // second gets first's.
        Engine.Send(first, message, Contact(second, message));
        Engine.Send(second, message, Contact(first, message));
    }

    static object Contact(GameObject other, string message)
    {
        // An object without a Collider2D is given a BoxCollider2D here, and that collider stays on
        // it for later commands.
        Collider2D collider = other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>();
        // Triggers receive the other's Collider2D, and collisions receive a Collision2D that
        // carries the other object and its collider.
        if (message == "OnTriggerEnter2D") return collider;
        return new Collision2D { gameObject = other, collider = collider };
    }

    // Object.Component.member, where member may go on: Player.Transform.position.x
    static object Read(string path)
    {
        string[] parts = path.Split('.');
        GameObject go = Named(parts[0]);
        // The second part is matched against each component's short type name, and the first match
        // wins; "GameObject" selects the object itself.
        object value = parts[1] == "GameObject" ? go : go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[1]);
        if (value == null) throw new ArgumentException("no component " + parts[1] + " on " + parts[0]);
        foreach (string member in parts.Skip(2))
        {
            Type type = value.GetType();
            // Non-public and static members are searched as well, so private fields such as a
            // counter can be printed.
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            FieldInfo field = type.GetField(member, flags);
            PropertyInfo property = type.GetProperty(member, flags);
            if (field == null && property == null) throw new ArgumentException("no member " + member + " on " + type.Name);
            // When a field and a property share the name, the field is read;
            // "Player.Transform.position.x" reads position and then its x.
            value = field != null ? field.GetValue(value) : property.GetValue(value);
        }
        return value;
    }

    static string Show(object value)
    {
        if (value == null) return "null";
        // Strings are enumerable too, so they are tested first and printed whole rather than as a
        // list of characters.
        if (value is string || !(value is IEnumerable list)) return Convert.ToString(value, CultureInfo.InvariantCulture);
        // Other enumerables are printed element by element with the same rules, so nested lists
        // show as "[[1, 2], [3]]".
        return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
    }
}
