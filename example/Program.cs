using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds one scene from the game's scripts, as a Unity scene would hold it,
/// then runs each line of standard input through the frame loop and prints what the scene shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string unknown = Scene.Run(line);
            Console.WriteLine(unknown == null ? Describe() : "unknown word '" + unknown + "', line skipped");
        }
    }

    public static void BuildScene()
    {
        Scene.Clear();
        GameObject camera = Add("Main Camera", new Vector3(0, 0, -10), null, 0, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CORE>();
        GameObject menu = Add("Menu", new Vector3(), camera.transform, 0, 0);
        menu.AddComponent<MenuControl>();
        GameObject block = new GameObject("Block");
        block.AddComponent<Collider2D>();
        block.AddComponent<MoveObject>();
        ButtonControl button = Add("Button", new Vector3(), menu.transform, 1, 1).AddComponent<ButtonControl>();
        // A private [SerializeField] field, set as a scene file sets it.
        typeof(ButtonControl).GetField("boundObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(button, block);
        Add("Ground", new Vector3(0, -0.5f, 0), null, 10, 1).AddComponent<MoveObject>();
        GameObject spike = Add("Spike", new Vector3(3, 0.5f, 0), null, 1, 1);
        spike.AddComponent<GameOver>();
        spike.AddComponent<MoveObject>();
        GameObject player = Add("Player", new Vector3(0, 1, 0), null, 1, 2);
        player.tag = "Player";
        player.layer = 2;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<MovePlayer>();
        player.AddComponent<ReturnToPosition>();
        player.AddComponent<MoveObject>();
    }

    /// <summary>An object in the scene, with a box collider where width is not 0.</summary>
    static GameObject Add(string name, Vector3 localPosition, Transform parent, float width, float height)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        obj.transform.localPosition = localPosition;
        if (width != 0)
        {
            obj.AddComponent<Collider2D>().size = new Vector2(width, height);
        }
        Scene.Objects.Add(obj);
        return obj;
    }

    /// <summary>The game mode, the background colour, the camera's size, and each object where it is.</summary>
    static string Describe()
    {
        Color colour = Camera.main.backgroundColor;
        string line = string.Format(CultureInfo.InvariantCulture, "mode {0} colour ({1:0.00}, {2:0.00}, {3:0.00}) size {4}",
            Camera.main.GetComponent<CORE>().GetGamemode(), colour.r, colour.g, colour.b, Camera.main.orthographicSize);
        foreach (GameObject obj in Scene.Objects)
        {
            line += " | " + obj.name + " " + Format(obj.transform.position) + (obj.name == "Menu" ? " scale " + Format(obj.transform.localScale) : "");
        }
        return line;
    }

    static string Format(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
    }
}
