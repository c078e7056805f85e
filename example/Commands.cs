/*
 * Turns typed commands into what a player's clicks, choices and waiting do in the scene:
 *   click <Script>[#n] <Method> [argument]   runs that method of the n-th live instance (1 by default)
 *   set <Script>.<field>.<member> <value>    sets a value, such as the age list's choice
 *   wait <seconds>                           lets the game run that long
 *   show [<Script>.<field>[.<member>...]]    prints what the Canvas shows now, or that one value
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Do(string line)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var rest = words.Length > 1 ? words[1] : string.Empty;
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    var click = rest.Split(' ', 3);
                    var target = Instance(click[0]);
                    var method = target.GetType().GetMethod(click[1], Members) ?? throw new ArgumentException($"{click[0]} has no method {click[1]}");
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, click.Skip(2).ToArray<object>(), null);
                    break;
                case "set":
                    var set = rest.Split(' ', 2);
                    var (owner, member) = Find(set[0]);
                    if (member is FieldInfo field) field.SetValue(owner, Convert.ChangeType(set[1], field.FieldType, CultureInfo.InvariantCulture));
                    else if (member is PropertyInfo property) property.SetValue(owner, Convert.ChangeType(set[1], property.PropertyType, CultureInfo.InvariantCulture));
                    break;
                case "wait":
                    Loop.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "show" when rest.Length == 0:
                    Print(Scene.Canvas.gameObject, 0);
                    break;
                case "show":
                    var (of, shown) = Find(rest);
                    Show(shown == null ? of : Value(of, shown));
                    break;
                default:
                    Console.WriteLine($"unknown command: {line}");
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine($"error: {e.Message}");
        }
    }

    /// <summary>
    /// The n-th live instance of the script in "Script#n", the first without #n.
    /// </summary>
    static Component Instance(string name)
    {
        var parts = name.Split('#');
        var all = Loop.Objects.SelectMany(g => g.GetComponents<Component>()).Where(c => c.GetType().Name == parts[0]).ToList();
        var n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
        return n >= 1 && n <= all.Count ? all[n - 1] : throw new ArgumentException($"there is no live {name}");
    }

    /// <summary>
    /// The object that holds the last member of the path, and that member; none for a script alone.
    /// </summary>
    static (object owner, MemberInfo member) Find(string path)
    {
        var names = path.Split('.');
        object owner = Instance(names[0]);
        MemberInfo member = null;
        foreach (var name in names.Skip(1))
        {
            if (member != null) owner = Value(owner, member);
            member = owner.GetType().GetMember(name, Members).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo)
                ?? throw new ArgumentException($"{owner.GetType().Name} has no member {name}");
        }
        return (owner, member);
    }

    static object Value(object owner, MemberInfo member) =>
        member is FieldInfo field ? field.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);

    static void Show(object value)
    {
        if (value is IEnumerable list && !(value is string) && !(value is Transform))
        {
            var i = 0;
            foreach (var item in list)
                Console.WriteLine($"[{i++}] {Describe(item)}");
        }
        else
        {
            Console.WriteLine(Describe(value));
        }
    }

    /// <summary>
    /// An engine object on one line: its name, whether it is hidden, and what it and its shown
    /// children show.
    /// </summary>
    static string Describe(object value)
    {
        var shown = value is Component component ? component.gameObject : value as GameObject;
        if (shown == null) return value is Object asset ? asset.name : value?.ToString() ?? "null";
        return shown.name + (shown.activeInHierarchy ? string.Empty : " (hidden)") + Shows(shown) + string.Concat(
            Loop.Tree(shown.transform).Skip(1).Where(g => g.activeInHierarchy && Shows(g).Length > 0).Select(g => $", {g.name}{Shows(g)}"));
    }

    /// <summary>
    /// Prints the shown objects indented under their parents, each with what it shows; a copy of a
    /// prefab, such as a board square, on one line.
    /// </summary>
    static void Print(GameObject shown, int depth)
    {
        if (!shown.activeSelf) return;
        var copy = shown.name.EndsWith("(Clone)");
        Console.WriteLine(new string(' ', 2 * depth) + (copy ? Describe(shown) : shown.name + Shows(shown)));
        if (!copy)
            foreach (Transform child in shown.transform)
                Print(child.gameObject, depth + 1);
    }

    /// <summary>
    /// The object's text and picture, where its Text or Image is enabled.
    /// </summary>
    static string Shows(GameObject shown)
    {
        var text = shown.GetComponent<Text>();
        var image = shown.GetComponent<Image>();
        return (text != null && text.enabled && text.text.Length > 0 ? $" \"{text.text}\"" : string.Empty)
            + (image != null && image.enabled ? $" [{image.sprite?.name ?? "image"}]" : string.Empty);
    }
}
