using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Does Unity's part for one of the six scripts: loads its scene, runs its frames and delivers
/// its button clicks, from one command a line on standard input.
/// </summary>
public static class Host
{
    // Entries that each array of a scene holds; an array not named here is left empty.
    static readonly Dictionary<string, int> entries = new Dictionary<string, int>
    {
        ["characters"] = 6, ["levels"] = 25, ["lockimgs"] = 24, ["regions"] = 3, ["btninvisible"] = 6, ["buy"] = 6, ["forman"] = 2,
    };
    // What the scene shows only on an event, or when the script starts, starts hidden; msgcoins starts disabled.
    static readonly string[] hidden = { "fader", "fader1", "insufficentfund", "coinswithanimation", "rewardcoinanimation", "faderL", "loading", "regions" };

    public static MonoBehaviour script;

    static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "load": Load(words[1]); break;
            case "click": Click(words[1], words.ElementAtOrDefault(2)); break;
            case "wait": PlayerLoop.Run(float.Parse(words[1])); break;
            case "set": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
            case "show": Console.Write(Show()); break;
            default: Console.WriteLine("commands: load <script>, click <method> [<button>], wait <seconds>, set <key> <number>, show"); break;
        }
    }

    /// <summary>Drops the old scene, builds the script's scene with every public object field filled, and runs Start.</summary>
    public static void Load(string name)
    {
        var type = typeof(move).Assembly.GetType(name) ?? throw new ArgumentException("no script " + name);
        PlayerLoop.Clear();
        script = (MonoBehaviour)new GameObject(name).AddComponent(type);
        if (name == "HelicopterSelection")
            new GameObject("chracter");
        foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var t = field.FieldType;
            if (t.IsArray)
            {
                var array = Array.CreateInstance(t.GetElementType(), entries.GetValueOrDefault(field.Name));
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Make(t.GetElementType(), field.Name == "levels" ? (i + 1).ToString() : $"{field.Name}[{i}]", field.Name), i);
                if (field.Name == "levels")
                    foreach (Button level in array.Cast<Button>().Skip(1))
                        level.interactable = false;
                field.SetValue(script, array);
            }
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                field.SetValue(script, Activator.CreateInstance(t));
            else if (typeof(UnityEngine.Object).IsAssignableFrom(t))
                field.SetValue(script, Make(t, field.Name, field.Name));
            else if (t == typeof(Vector3))
                field.SetValue(script, new Vector3(PlayerLoop.scene.Count, 0, 0));
        }
        PlayerLoop.Run(0);
    }

    // A scene object of that name, at a place of its own, carrying the component asked for.
    static UnityEngine.Object Make(Type type, string name, string field)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(PlayerLoop.scene.Count, 0, 0);
        go.SetActive(!hidden.Contains(field));
        if (field == "uisoundgameobject")
            go.AddComponent<AudioSource>();
        if (type == typeof(GameObject))
            return go;
        var component = go.AddComponent(type);
        if (field == "msgcoins")
            ((Behaviour)component).enabled = false;
        return component;
    }

    /// <summary>A button press: the scene's object of that name is the one selected, then the script's public method runs.</summary>
    public static void Click(string method, string button = null)
    {
        var pressed = button == null ? null : PlayerLoop.scene.Find(g => g.name == button) ?? new GameObject(button);
        if (pressed?.GetComponent<Button>() is Button b && !b.interactable)
        {
            Console.WriteLine(button + " is not interactable");
            return;
        }
        EventSystem.current.SetSelectedGameObject(pressed);
        var m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException("no public method " + method);
        m.Invoke(script, null);
    }

    /// <summary>What a player would see: the script's public fields, the saved values and the last scene asked for.</summary>
    public static string Show()
    {
        var lines = new List<string>();
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
        {
            var value = field.GetValue(field.IsStatic ? null : script);
            if (value is IList list)
                for (int i = 0; i < list.Count; i++)
                    lines.Add($"{field.Name}[{i}]: {Describe(list[i])}");
            else
                lines.Add($"{field.Name}: {Describe(value)}");
        }
        lines.Add($"move.gameover: {move.gameover}");
        lines.Add($"AudioListener.pause: {AudioListener.pause}");
        lines.Add("saved: " + string.Join(" ", PlayerPrefs.saved.Select(p => $"{p.Key}={p.Value}")));
        lines.Add("scene asked for: " + (SceneManager.asked ?? "none"));
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }

    static string Describe(object value)
    {
        switch (value)
        {
            case null: return "none";
            case GameObject g: return $"\"{g.name}\" {(g.activeSelf ? "active" : "hidden")} at {g.transform.position}";
            case Text t: return $"text \"{t.text}\" {(t.enabled ? "enabled" : "disabled")}";
            case TextMeshProUGUI t: return $"text \"{t.text}\"";
            case Button b: return $"\"{b.name}\" {(b.interactable ? "interactable" : "not interactable")}";
            case Image i: return $"fillAmount {i.fillAmount} on {Describe(i.gameObject)}";
            case Animator a: return $"played {a.state ?? "nothing"}";
            case AudioSource s: return $"volume {s.volume}";
            case Component c: return Describe(c.gameObject);
            default: return value.ToString();
        }
    }
}
