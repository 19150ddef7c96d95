// A stand-in for the Unity engine: only the members that src/ calls, and a frame loop in its place.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        t = Mathf.Clamp(t, 0f, 1f);
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public static class Time
{
    public static float deltaTime, time;
}

public class RequireComponent : Attribute
{
    /// <summary>
    /// The type argument is ignored here, whereas Unity would add the named component too.
    /// </summary>
    public RequireComponent(Type type) { }
}

public class GameObject
{
    public Transform transform = new();
    List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform
{
    public Vector3 position, eulerAngles;
    /// <summary>
    /// Adds axis times angle straight onto eulerAngles with no wrap, so a value such as -43.75
    /// stays negative, whereas Unity reports angles from 0 to 360.
    /// </summary>
    public void Rotate(Vector3 axis, float angle) =>
        eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle, eulerAngles.z + axis.z * angle);
}

public class AudioClip
{
    public float length;
}

public class AudioSource : Component
{
    public AudioClip clip;
    public bool loop;
    float? end;
    public bool isPlaying => end != null && (loop || Time.time < end);
    public void Play() => end = Time.time + clip.length;
}

public class Animator : Component
{
    Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;
    /// <summary>
    /// A name that was never set throws KeyNotFoundException here, whereas Unity returns 0 with a
    /// warning.
    /// </summary>
    public float GetFloat(string name) => floats[name];
}

public class WaitForSeconds(float seconds)
{
    internal float end = Time.time + seconds;
}

public class Coroutine(IEnumerator routine)
{
    internal bool done;

    internal void Step()
    {
        if (routine.Current is WaitForSeconds wait && Time.time < wait.end || routine.Current is Coroutine other && !other.done) return;
        done = !routine.MoveNext();
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal List<Coroutine> coroutines = new();

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var coroutine = new Coroutine(routine);
        coroutines.Add(coroutine);
        coroutine.Step();
        return coroutine;
    }

    public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

    IEnumerator Repeat(string methodName, float time, float repeatRate)
    {
        for (var next = Time.time + time; ; next += repeatRate)
        {
            while (Time.time < next) yield return null;
            Call(methodName);
        }
    }

    /// <summary>
    /// Looks up only non-public methods, so a public Start or Update is never called, unlike in
    /// Unity.
    /// </summary>
    internal object Call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public static class Engine
{
    // New coroutines wait a frame; the newest step first, so a waiting one goes on at once.
    public static void Frame(float deltaTime, params MonoBehaviour[] behaviours)
    {
        var coroutines = behaviours.SelectMany(b => b.coroutines).Reverse().ToArray();
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (var behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            if (behaviour.Call("Start") is IEnumerator start) behaviour.StartCoroutine(start);
        }
        foreach (var behaviour in behaviours) behaviour.Call("Update");
        foreach (var coroutine in coroutines) coroutine.Step();
    }
}
