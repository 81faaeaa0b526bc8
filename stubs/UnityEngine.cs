// Stand-in for the Unity engine: what the game's scripts call, and what the example host needs to
// build a scene, play frames and report touches. No physics, drawing or audio.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    // Takes effect at the end of the frame.
    public static void Destroy(GameObject obj) => obj.destroyed = true;

    // Copies the original's components with their fields; the copy's scripts start afresh.
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        foreach (var component in original.components)
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            if (clone is MonoBehaviour script) script.started = false;
            copy.components.Add(clone);
        }
        copy.transform.parent = parent;
        return copy;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = Instantiate(original, null);
        copy.transform.position = position;
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { internal bool started; }

public class GameObject : Object
{
    public string name, tag;
    public bool activeSelf = true;
    internal bool destroyed;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.all.Add(this);
    }

    // An object under an inactive parent is out of play: no Update, not found by Find.
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // Calls the named method, private ones too, on each script after its Start; an exception
    // is printed and play goes on.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var script in components.OfType<MonoBehaviour>())
        {
            if (!script.started) { script.started = true; Call(script, "Start", null); }
            Call(script, methodName, value);
        }
    }

    static void Call(MonoBehaviour script, string methodName, object value)
    {
        var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try { method?.Invoke(script, value == null ? null : new[] { value }); }
        catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
    }
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 position;
    IEnumerable<Transform> children => Engine.all.Select(g => g.transform).Where(t => t.parent == this);
    public int childCount => children.Count();
    public Transform GetChild(int index) => children.ElementAt(index);
    public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
}

public static class Engine
{
    public static readonly List<GameObject> all = new();

    // One frame of that many seconds: Update on each object in play, then the destroyed go.
    public static void Step(float seconds)
    {
        Time.frame = seconds;
        foreach (var g in all.Where(g => g.activeInHierarchy).ToList()) g.SendMessage("Update");
        all.RemoveAll(g => g.destroyed);
    }
}

public static class Time
{
    internal static float frame;
    public static float timeScale = 1;
    public static float deltaTime => frame * timeScale;
}

public enum KeyCode { A, D }
public static class Input
{
    public static KeyCode? held;
    public static bool GetKey(KeyCode key) => held == key;
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (max - min) * random.NextSingle();
}

public record struct Vector2(float x, float y);
public record struct Vector3(float x, float y, float z) { public static Vector3 zero; }
public struct Quaternion { public static Quaternion identity; }
public record struct ContactPoint2D(Vector2 normal);
public record Collision2D(GameObject gameObject, ContactPoint2D[] contacts);
public class SpriteRenderer : Component { public bool flipX; }
public class BoxCollider2D : Component { public bool enabled = true; }
public class AudioSource : Component { public void Play() => Console.WriteLine($"sound: {gameObject.name}"); }
public class SerializeFieldAttribute : Attribute { }
