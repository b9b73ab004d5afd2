// Stand-in for the Unity engine: the scene's objects, input and time, and the frame loop that runs them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Scene
{
    public static readonly List<GameObject> Objects = new List<GameObject>();

    public static void Clear()
    {
        Objects.Clear();
        // Twice: nothing is held in the next frame nor in the one before it.
        Input.Set(new HashSet<KeyCode>(), new Vector3(), 0);
        Input.Set(new HashSet<KeyCode>(), new Vector3(), 0);
    }

    /// <summary>
    /// Runs one line of input: KeyCode names held, "X,Y" the mouse in screen pixels (kept until the next),
    /// "scroll=N" the wheel, a leading number N runs it N frames. Returns an unknown word, having run
    /// nothing, or null.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        HashSet<KeyCode> held = new HashSet<KeyCode>();
        Vector3 mouse = Input.mousePosition;
        float scroll = 0;
        for (int i = 0; i < words.Length; i++)
        {
            string[] xy = words[i].Split(',');
            if (i == 0 && int.TryParse(words[i], out int count))
            {
                frames = count;
            }
            else if (Enum.IsDefined(typeof(KeyCode), words[i]))
            {
                held.Add(Enum.Parse<KeyCode>(words[i]));
            }
            else if (words[i].StartsWith("scroll=") && Number(words[i].Substring(7), out scroll))
            {
            }
            else if (xy.Length == 2 && Number(xy[0], out float x) && Number(xy[1], out float y))
            {
                mouse = new Vector3(x, y, 0);
            }
            else
            {
                return words[i];
            }
        }
        for (int n = 0; n < frames; n++)
        {
            Frame(held, mouse, scroll);
        }
        return null;
    }

    static bool Number(string text, out float value)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>Start on new components, then physics, then Update in scene order; destroyed objects leave.</summary>
    static void Frame(HashSet<KeyCode> held, Vector3 mouse, float scroll)
    {
        Input.Set(held, mouse, scroll);
        Component[] components = Objects.SelectMany(o => o.components).ToArray();
        foreach (Component component in components.Where(c => !c.started))
        {
            component.started = true;
            Call(component, "Start");
        }
        foreach (Rigidbody2D body in components.OfType<Rigidbody2D>())
        {
            body.Step();
        }
        foreach (Component component in components)
        {
            Call(component, "Update");
        }
        Objects.RemoveAll(o => o.destroyed);
    }

    /// <summary>Start and Update are private, so they are found by name.</summary>
    static void Call(Component component, string name)
    {
        component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
    }
}

public static class Input
{
    static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = held;

    /// <summary>In screen pixels.</summary>
    public static Vector3 mousePosition { get; private set; }
    public static Vector2 mouseScrollDelta { get; private set; }

    internal static void Set(HashSet<KeyCode> keys, Vector3 mouse, float scroll)
    {
        before = held;
        held = keys;
        mousePosition = mouse;
        mouseScrollDelta = new Vector2(0, scroll);
    }

    public static bool GetKey(KeyCode key) => held.Contains(key);

    /// <summary>True on the first frame that the key is held, Up on the first that it no longer is.</summary>
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

    public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !held.Contains(key);

    /// <summary>Button 0 is the left one, 1 the right one.</summary>
    public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

    public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
}

public static class Time
{
    public static float deltaTime => 0.02f;
}
