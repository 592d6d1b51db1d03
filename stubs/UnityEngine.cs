// A plain stand-in for the Unity engine, not Unity: what src/ and the example call, in 2D.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
    public static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);
    public Vector2 normalized { get { float length = Distance(this, default); return length == 0 ? this : this * (1 / length); } }
    public void Normalize() => this = normalized;
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Time
{
    public const float fixedDeltaTime = .02f;
    public static int frameCount;
}

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public enum KeyCode { Escape }

public static class Input
{
    public static float horizontal, vertical;
    public static Vector2 mousePosition;
    public static bool[] mouseButtons = new bool[3];
    public static KeyCode? keyDown;
    /// <summary>
    /// Any axis name other than "Horizontal" reads the vertical value, unlike Unity, which throws
    /// for an axis that is not defined.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : vertical;
    public static bool GetMouseButton(int button) => mouseButtons[button];
    public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

public static class Application { public static bool quitting; public static void Quit() => quitting = true; }

public class Object
{
    internal bool destroyed;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
    public static bool operator !=(Object a, Object b) => !(a == b);
    /// <summary>
    /// The object compares equal to null at once, unlike Unity, which destroys it only after the
    /// current Update loop.
    /// </summary>
    public static void Destroy(Object obj) => obj.destroyed = true;

    public static GameObject Instantiate(GameObject original, Vector2 position, float rotation)
    {
        var copy = new GameObject { tag = original.tag, layer = original.layer, transform = new Transform { position = position, rotation = rotation } };
        foreach (var component in original.components)
        {
            // Components are cloned field by field, so a field pointing to another component of
            // the original still points there. Unity instead remaps references inside the copied
            // object to the copy.
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        Engine.scene.Add(copy);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public int layer;
    public Transform transform = new();
    internal List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// An undefined tag gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g != null && g.tag == tag).ToArray();
}

public class Transform
{
    public Vector2 position;
    public float rotation;
    public Vector2 up => new(-MathF.Sin(rotation / Mathf.Rad2Deg), MathF.Cos(rotation / Mathf.Rad2Deg));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class WaitForSeconds
{
    internal int frames;
    public WaitForSeconds(float seconds) => frames = (int)MathF.Round(seconds / Time.fixedDeltaTime);
}

public class MonoBehaviour : Component
{
    internal bool started;
    public static void print(object message) => Console.WriteLine(message);
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

    IEnumerator Repeat(string methodName, float time, float repeatRate)
    {
        yield return new WaitForSeconds(time);
        while (true)
        {
            Engine.Call(this, methodName);
            yield return new WaitForSeconds(repeatRate);
        }
    }
}

public class Camera : Component
{
    public float pixelsPerUnit;
    public Vector2 screenCentre;
    public Vector2 ScreenToWorldPoint(Vector2 position) => transform.position + (position - screenCentre) * (1 / pixelsPerUnit);
}

public enum ForceMode2D { Impulse }

public class Rigidbody2D : Component
{
    public float mass = 1;
    public Vector2 velocity;
    public Vector2 position { get => transform.position; set => transform.position = value; }
    public float rotation { get => transform.rotation; set => transform.rotation = value; }
    /// <summary>
    /// The body jumps at once, unlike Unity, which moves it during the next physics step.
    /// </summary>
    public void MovePosition(Vector2 position) => this.position = position;
    /// <summary>
    /// The mode is ignored and every force acts as an impulse.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * (1 / mass);
}

public class Collider2D : Component { public Vector2 size = new(1, 1); }

public class Collision2D { public GameObject gameObject; }

public static class Physics2D
{
    internal static HashSet<(Collider2D, Collider2D)> ignored = new();

    public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Add((collider1, collider2));
}

public static class Engine
{
    public static List<GameObject> scene = new();
    static List<(MonoBehaviour owner, IEnumerator routine, int due)> routines = new();

    public static void Clear()
    {
        scene.Clear();
        routines.Clear();
        Physics2D.ignored.Clear();
        Application.quitting = false;
    }

    public static List<T> Live<T>() => scene.Where(g => g != null).SelectMany(g => g.components.OfType<T>()).ToList();

    public static void Step(bool physics = true)
    {
        StartNew();
        if (physics) foreach (var behaviour in Live<MonoBehaviour>()) Call(behaviour, "FixedUpdate");
        StartNew();
        if (physics) Physics();
        foreach (var behaviour in Live<MonoBehaviour>()) Call(behaviour, "Update");
        routines.RemoveAll(r => r.owner.gameObject == null);
        foreach (var r in routines.Where(r => r.due <= Time.frameCount).ToList())
        {
            routines.Remove(r);
            Resume(r.owner, r.routine);
        }
        scene.RemoveAll(g => g == null);
        Input.keyDown = null;
        Time.frameCount++;
    }

    static void StartNew()
    {
        foreach (var behaviour in Live<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
    }

    internal static void Call(MonoBehaviour behaviour, string methodName, params object[] args) =>
        behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((owner, routine, Time.frameCount + ((routine.Current as WaitForSeconds)?.frames ?? 1)));
    }

    // Bodies come first, so that a is the pair's body if it has one.
    static void Physics()
    {
        foreach (var body in Live<Rigidbody2D>()) body.position += body.velocity * Time.fixedDeltaTime;
        var colliders = Live<Collider2D>().OrderBy(c => c.GetComponent<Rigidbody2D>() == null).ToList();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                var body = a.GetComponent<Rigidbody2D>();
                Vector2 d = a.transform.position - b.transform.position, overlap = (a.size + b.size) * .5f - new Vector2(MathF.Abs(d.x), MathF.Abs(d.y));
                if (body == null || Physics2D.ignored.Contains((a, b)) || Physics2D.ignored.Contains((b, a)) || overlap.x <= 0 || overlap.y <= 0) continue;
                Touch(a, b);
                Touch(b, a);
                if (b.GetComponent<Rigidbody2D>() == null)
                    body.position += overlap.x < overlap.y ? new Vector2(MathF.CopySign(overlap.x, d.x), 0) : new Vector2(0, MathF.CopySign(overlap.y, d.y));
            }
    }

    static void Touch(Collider2D collider, Collider2D other)
    {
        foreach (var behaviour in collider.gameObject.components.OfType<MonoBehaviour>())
            Call(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
    }
}
