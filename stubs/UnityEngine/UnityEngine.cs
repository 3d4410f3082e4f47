// A plain stand-in for the Unity engine: only the members that the game's scripts and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Rigidbody2D : Component { }

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
}

public static class Time
{
    /// <summary>
    /// In this stub every frame lasts exactly 1/60 second, unlike Unity, where deltaTime is the
    /// measured time of the last frame.
    /// </summary>
    public static float deltaTime => 1f / 60;
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;
}

public class Object
{
    public static void Destroy(Object obj) => PlayerLoop.destroyed.Add((GameObject)obj);
    /// <summary>
    /// Inactive objects are searched too in this stub, unlike Unity, whose FindAnyObjectByType
    /// skips inactive objects by default.
    /// </summary>
    public static T FindAnyObjectByType<T>() where T : Object => PlayerLoop.scene.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string name;
    public Transform transform;
    internal List<Component> components = new List<Component>();
    private bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        PlayerLoop.scene.Add(this);
    }

    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// In this stub only the flag changes, unlike Unity, which also calls OnEnable or OnDisable on
    /// the object's scripts.
    /// </summary>
    public void SetActive(bool value) => active = value;
    public static GameObject Find(string name) => PlayerLoop.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
}

public class Transform : Component, IEnumerable
{
    private Vector3 localPosition;
    private List<Transform> children = new List<Transform>();

    public Transform parent { get; private set; }
    public int childCount => children.Count;
    public IEnumerator GetEnumerator() => children.GetEnumerator();

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void SetParent(Transform newParent)
    {
        Vector3 world = position;
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
        position = world;
    }
}

public static class PlayerLoop
{
    public static List<GameObject> scene = new List<GameObject>();
    internal static List<GameObject> destroyed = new List<GameObject>();

    public static void Frame()
    {
        foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
        {
            script.started = true;
            Call(script, "Start");
        }

        foreach (MonoBehaviour script in Scripts())
        {
            Call(script, "Update");
        }

        foreach (GameObject obj in destroyed)
        {
            obj.transform.SetParent(null);
            Remove(obj);
        }

        destroyed.Clear();
    }

    private static List<MonoBehaviour> Scripts() => scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

    /// <summary>
    /// This stub finds only non-public Start and Update methods, so a public Update is never
    /// called, unlike Unity, which calls them whatever their access.
    /// </summary>
    private static void Call(MonoBehaviour script, string method) => script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);

    private static void Remove(GameObject obj)
    {
        scene.Remove(obj);
        foreach (Transform child in obj.transform)
        {
            Remove(child.gameObject);
        }
    }
}
