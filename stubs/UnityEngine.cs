// Stand-in for the Unity engine, which is not on this machine and is not rebuilt: only the members
// that the game's scripts call, and Engine, which does the host's part. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new Vector2();
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    // Equal when less than 1e-5 apart.
    public static bool operator ==(Vector2 a, Vector2 b) { Vector2 d = a - b; return d.x * d.x + d.y * d.y < 1e-10f; }
    public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Color
{
    public static Color red;
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Time
{
    public static float time, deltaTime, unscaledDeltaTime, timeScale = 1f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// Draws nothing in this stub; Unity draws the ray in the Scene view.
    /// </summary>
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

/// <summary>Saved at once to a file in the working folder.</summary>
public static class PlayerPrefs
{
    public const string path = "PlayerPrefs.txt";
    static Dictionary<string, int> prefs;

    static Dictionary<string, int> Prefs => prefs ??= File.Exists(path)
        ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
    public static int GetInt(string key) => Prefs.GetValueOrDefault(key);
    public static void SetInt(string key, int value)
    {
        Prefs[key] = value;
        File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
    }
    public static void DeleteAll()
    {
        prefs = new();
        File.Delete(path);
    }
}

public enum TouchPhase { Began, Ended }

public struct Touch
{
    public int fingerId;
    public Vector2 position;
    public TouchPhase phase;
}

/// <summary>The host sets the touches of the next frame.</summary>
public static class Input
{
    public static Touch[] touches = new Touch[0];
    public static int touchCount => touches.Length;
}

public static class Screen
{
    /// <summary>
    /// Fixed at 1080 by 1920 and writable in this stub; Unity reports the actual screen size,
    /// read-only.
    /// </summary>
    public static int width = 1080, height = 1920;
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    /// <summary>
    /// Unity stores a rotation and can read back a different triple for the same turn (x set to 100
    /// reads as 80, with y and z at 180); this stub keeps the angles as set and only wraps them.
    /// </summary>
    Vector3 e;

    // Read back in [0, 360).
    public Vector3 eulerAngles { get => new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); set => e = value; }
    static float Wrap(float angle)
    {
        float a = (float)(angle - 360.0 * Math.Floor(angle / 360.0));
        return a >= 360f ? 0f : a;
    }

    // Where up points after turning about z, then x, then y.
    public Vector3 up
    {
        get
        {
            double r = Math.PI / 180, sx = Math.Sin(e.x * r), sy = Math.Sin(e.y * r), sz = Math.Sin(e.z * r), cx = Math.Cos(e.x * r), cy = Math.Cos(e.y * r), cz = Math.Cos(e.z * r);
            return new Vector3((float)(cz * sx * sy - sz * cy), (float)(cz * cx), (float)(sz * sy + cz * sx * cy));
        }
    }
}

public class MonoBehaviour : Component
{
    internal bool awake, started;

    // Unity's messages are private methods, called by name.
    internal void Send(string message)
    {
        for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (m != null)
            {
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
    }

    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
}

public class GameObject
{
    internal static List<GameObject> all = new();
    internal List<Component> components = new();
    public string name, tag;
    public int layer;
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        if (activeSelf) Enable(component as MonoBehaviour);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (activeSelf == value) return;
        activeSelf = value;
        // Only activation sends messages here: deactivating calls no OnDisable in this stub, while
        // Unity calls it on each enabled component.
        if (value) foreach (Component c in components.ToArray()) Enable(c as MonoBehaviour);
    }

    static void Enable(MonoBehaviour behaviour)
    {
        if (behaviour == null) return;
        if (!behaviour.awake) behaviour.Send("Awake");
        behaviour.awake = true;
        behaviour.Send("OnEnable");
    }

    public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
}

public class Camera : MonoBehaviour
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
}

/// <summary>An axis-aligned box centred on its transform's position.</summary>
public class BoxCollider : Component
{
    public Vector3 size;
}

public static class Physics
{
    /// <summary>
    /// Unlike Unity, which normalizes direction and skips a collider that contains the origin, this
    /// stub measures maxDistance in lengths of direction, hits a box that contains the origin, and
    /// ignores rotation.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
    {
        foreach (GameObject g in GameObject.all.Where(g => g.activeSelf && (layerMask & 1 << g.layer) != 0))
        {
            foreach (BoxCollider box in g.components.OfType<BoxCollider>())
            {
                // The box's faces on each axis, from the origin, and the ray's distances to them.
                Vector3 low = g.transform.position - box.size * 0.5f - origin, high = low + box.size;
                float near = 0f, far = maxDistance;
                foreach ((float d, float l, float h) in new[] { (direction.x, low.x, high.x), (direction.y, low.y, high.y), (direction.z, low.z, high.z) })
                {
                    if (d == 0f && (l > 0f || h < 0f)) far = -1f;
                    if (d != 0f) (near, far) = (Math.Max(near, Math.Min(l / d, h / d)), Math.Min(far, Math.Max(l / d, h / d)));
                }
                if (near <= far) return true;
            }
        }
        return false;
    }
}

/// <summary>The host's part: runs a frame, or forgets the scene for a new one.</summary>
public static class Engine
{
    internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new();

    public static void Frame(float deltaTime)
    {
        Time.unscaledDeltaTime = deltaTime;
        Time.deltaTime = deltaTime * Time.timeScale;
        Time.time += Time.deltaTime;
        // Invoke calls that have come due run on inactive objects too.
        foreach (var due in invokes.Where(i => i.time <= Time.time).ToArray())
        {
            invokes.Remove(due);
            due.behaviour.Send(due.method);
        }
        foreach (MonoBehaviour b in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
        {
            if (!b.gameObject.activeSelf) continue;
            if (!b.started) b.Send("Start");
            b.started = true;
            b.Send("Update");
        }
        Input.touches = new Touch[0];
    }

    public static void NewScene()
    {
        GameObject.all.Clear();
        invokes.Clear();
        Time.time = 0f;
        Time.timeScale = 1f;
    }
}
