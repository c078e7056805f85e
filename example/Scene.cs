/*
 * Does the part of Unity's editor for the example host: builds the scene that the game's scripts
 * expect and fills the values that the inspector would hold from a data file. Each script of the
 * scene gets an object of its own; each public engine-type field that the data does not name gets
 * an object of that type named <Script>.<field>. The data's "Inspector" holds the other values by
 * script and field, an engine object given by its name; "Layout" puts objects under a parent, the
 * Canvas by default; "Hidden" lists the objects that the scene holds inactive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scene
{
    public static readonly string Sample = Path.Combine(AppContext.BaseDirectory, "sample.json");
    static readonly Dictionary<string, Object> named = new Dictionary<string, Object>();

    /// <summary>
    /// The root of everything on the screen.
    /// </summary>
    public static Transform Canvas { get; private set; }

    /// <summary>
    /// Builds the scene from the data file, then gives every script Awake and Start.
    /// </summary>
    public static void Load(string dataPath)
    {
        Loop.Reset();
        named.Clear();
        var data = JsonDocument.Parse(File.ReadAllText(dataPath)).RootElement;
        var inspector = data.GetProperty("Inspector");
        Canvas = new GameObject("Canvas").transform;
        var copied = new[] { typeof(SnakeandLadderCellScript), typeof(AnsCell) };
        foreach (var type in typeof(Dashboard).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && !copied.Contains(t)))
            Fill(new GameObject(type.Name).AddComponent(type), inspector, Canvas);
        Prefab("PlayingScript.SquareBoardPrefeb", inspector, typeof(SnakeandLadderCellScript));
        Prefab("QuestionsGeneratorScript.itemPrefeb", inspector, typeof(AnsCell), typeof(Toggle));

        var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new Named() } };
        foreach (var script in inspector.EnumerateObject())
            foreach (var value in script.Value.EnumerateObject())
            {
                var component = named[script.Name];
                var field = component.GetType().GetField(value.Name);
                field.SetValue(component, value.Value.Deserialize(field.FieldType, options));
            }
        foreach (var parent in data.GetProperty("Layout").EnumerateObject())
            foreach (var child in parent.Value.EnumerateArray())
            {
                var name = child.GetString();
                Find(named.ContainsKey(name) ? name : parent.Name.Split('.')[0] + "." + name).transform.SetParent(Find(parent.Name).transform, false);
            }
        foreach (var hidden in data.GetProperty("Hidden").EnumerateArray())
            Find(hidden.GetString()).SetActive(false);

        // The board's part of the screen, which the grid fills with the squares.
        var box = (RectTransform)named["PlayingScript.PlayingSquareBox"];
        box.sizeDelta = new Vector2(700, 700);
        box.gameObject.AddComponent<GridLayoutGroup>();
        Loop.Load();
    }

    static void Fill(Component script, JsonElement inspector, Transform parent)
    {
        var type = script.GetType();
        named[type.Name] = script;
        inspector.TryGetProperty(type.Name, out var given);
        foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => typeof(Object).IsAssignableFrom(f.FieldType)))
            if (given.ValueKind != JsonValueKind.Object || !given.TryGetProperty(field.Name, out _))
                // A sound is not on the screen: it stays with its script.
                field.SetValue(script, Get(type.Name + "." + field.Name, field.FieldType, field.FieldType == typeof(AudioSource) ? script.transform : parent));
    }

    /// <summary>
    /// Gives the prefab its components and their objects, then keeps it out of the scene.
    /// </summary>
    static void Prefab(string name, JsonElement inspector, params Type[] components)
    {
        var prefab = Find(name);
        foreach (var type in components)
        {
            var component = prefab.AddComponent(type);
            if (component is MonoBehaviour) Fill(component, inspector, prefab.transform);
        }
        Loop.MakePrefab(prefab);
    }

    /// <summary>
    /// The engine object of that name, made under the parent when there is none yet.
    /// </summary>
    static Object Get(string name, Type type, Transform parent)
    {
        if (named.TryGetValue(name, out var known)) return known;
        Object made;
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            var gameObject = new GameObject(name);
            gameObject.transform.SetParent(parent, false);
            // The buttons that the scripts colour, lock or highlight carry a Button and an Image.
            if (name.Contains(".Btn"))
            {
                gameObject.AddComponent<Button>();
                gameObject.AddComponent<Image>();
            }
            made = type == typeof(GameObject) ? gameObject
                : typeof(Transform).IsAssignableFrom(type) ? gameObject.transform : gameObject.AddComponent(type);
        }
        else
        {
            made = (Object)Activator.CreateInstance(type);
            made.name = name;
        }
        return named[name] = made;
    }

    static GameObject Find(string name) => named[name] as GameObject ?? ((Component)named[name]).gameObject;

    /// <summary>
    /// Reads an engine object from the data as its name.
    /// </summary>
    class Named : JsonConverterFactory
    {
        public override bool CanConvert(Type type) => typeof(Object).IsAssignableFrom(type);

        public override JsonConverter CreateConverter(Type type, JsonSerializerOptions options) =>
            (JsonConverter)Activator.CreateInstance(typeof(ByName<>).MakeGenericType(type));
    }

    class ByName<T> : JsonConverter<T> where T : Object
    {
        public override T Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options) => (T)Get(reader.GetString(), type, Canvas);

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) => writer.WriteStringValue(value.name);
    }
}
