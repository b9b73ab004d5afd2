// Stand-in for the Unity engine: scene objects and the components that the game's scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject
{
    public string name;
    public string tag = "Untagged";
    public int layer;
    public readonly Transform transform = new Transform();
    internal readonly List<Component> components = new List<Component>();
    internal bool destroyed;

    public GameObject(string name)
    {
        this.name = name;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
}

public class Transform
{
    public Transform parent;
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Quaternion rotation;

    /// <summary>World position: the parent's position plus localPosition.</summary>
    public Vector3 position
    {
        get { return parent == null ? localPosition : parent.position + localPosition; }
        set { localPosition = parent == null ? value : value - parent.position; }
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal bool started;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.tag == tag;

    internal void CopyTo(GameObject owner)
    {
        Component copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        copy.started = false;
        owner.components.Add(copy);
    }
}

public class MonoBehaviour : Component
{
    /// <summary>A copy of the object and its components, put in the scene at position; it starts next frame.</summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
        copy.transform.localScale = original.transform.localScale;
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        original.components.ForEach(c => c.CopyTo(copy));
        Scene.Objects.Add(copy);
        return copy;
    }

    /// <summary>The object leaves the scene at the end of the frame.</summary>
    public static void Destroy(GameObject obj)
    {
        obj.destroyed = true;
    }
}

public class Camera : Component
{
    public Color backgroundColor;
    public float orthographicSize = 5;

    public static Camera main => Scene.Objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>();

    /// <summary>An 800 x 600 pixel screen centred on the camera; a pixel is 2 x orthographicSize / 600 units.</summary>
    public Vector3 ScreenToWorldPoint(Vector3 point)
    {
        float unit = 2 * orthographicSize / 600;
        Vector3 centre = transform.position;
        return new Vector3(centre.x + (point.x - 400) * unit, centre.y + (point.y - 300) * unit, centre.z + point.z);
    }
}
