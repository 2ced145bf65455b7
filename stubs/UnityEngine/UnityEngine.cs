// A stand-in for the Unity engine: only the members that src/ calls, plus the engine's part
// (Engine.Frame: the frame loop and box contacts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 { public float x, y; public Vector2(float x, float y) { this.x = x; this.y = y; } }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public struct Quaternion // a turn about z in degrees: the game is flat
{
    internal float z;
    public static Quaternion identity => default;
    /// <summary>
    /// Keeps only the z angle, while Unity's Euler uses all three axes.
    /// </summary>
    public static Quaternion Euler(Vector3 degrees) => new() { z = degrees.z };
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    public void Translate(Vector3 v)
    {
        float turn = rotation.z * MathF.PI / 180, cos = MathF.Cos(turn), sin = MathF.Sin(turn);
        position = new(position.x + v.x * cos - v.y * sin, position.y + v.x * sin + v.y * cos, position.z + v.z);
    }
}

public static class Time { public static float deltaTime, time; }
public static class Input
{
    public static float horizontal;
    public static float GetAxis(string name) => name == "Horizontal" ? horizontal : 0;
}
public static class Mathf { public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.tag) { transform = { position = position, rotation = rotation } };
        foreach (var c in original.components) copy.Add((Component)c.MemberwiseClone());
        return copy;
    }
    public static void Destroy(GameObject obj) => obj.destroyed = true;
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    internal List<Component> components = new();
    internal bool destroyed;
    public GameObject(string tag = "Untagged", bool prefab = false) // a prefab is not run, only its copies
    {
        this.tag = tag;
        if (!prefab) Engine.scene.Add(this);
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    internal Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}
public class MonoBehaviour : Component { internal bool started; }
public class TextMesh : Component { public string text; }
public class Material { public Vector2 mainTextureOffset; }
public class Renderer : Component { public Material material = new(); }
public class Collision2D { public GameObject gameObject; }
public class Collider2D : Component
{
    public Vector2 size, offset;
    public bool isTrigger;
    /// <summary>
    /// Boxes are compared as axis-aligned and ignore the object's rotation, and edges that only
    /// touch do not count; Unity's box colliders turn with their object.
    /// </summary>
    internal bool Overlaps(Collider2D o) =>
        Math.Abs(X - o.X) < (size.x + o.size.x) / 2 && Math.Abs(Y - o.Y) < (size.y + o.size.y) / 2;
    float X => transform.position.x + offset.x;
    float Y => transform.position.y + offset.y;
}

public static class Engine
{
    public static readonly List<GameObject> scene = new();
    static HashSet<(Collider2D, Collider2D)> contacts = new();

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds;
        Time.time += seconds;
        for (MonoBehaviour s; (s = Scripts().FirstOrDefault(m => !m.started)) != null;) { s.started = true; Call(s, "Start"); }
        foreach (var s in Scripts().ToList()) Call(s, "Update");
        var boxes = scene.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
        var now = boxes.SelectMany((a, i) => boxes.Skip(i + 1).Where(b => a.gameObject != b.gameObject && a.Overlaps(b)).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(contacts)) { Enter(a, b); Enter(b, a); }
        contacts = now;
        scene.RemoveAll(o => o.destroyed);
    }

    static IEnumerable<MonoBehaviour> Scripts() => scene.SelectMany(o => o.components.OfType<MonoBehaviour>());

    static void Enter(Collider2D to, Collider2D other)
    {
        // Any two overlapping boxes on different objects get contact messages, with no Rigidbody2D
        // needed, unlike Unity.
        bool trigger = to.isTrigger || other.isTrigger;
        foreach (var s in to.gameObject.components.OfType<MonoBehaviour>())
            Call(s, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D { gameObject = other.gameObject });
    }

    static void Call(MonoBehaviour s, string name, params object[] args) =>
        s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(s, args);
}
