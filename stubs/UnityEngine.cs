// A plain stand-in for the Unity engine, with no physics.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => default;
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
}

public record struct Bounds(Vector3 extents);

public record struct LayerMask(int value);

public class SerializeField : Attribute;

public class GameObject
{
    public string tag;
    public int layer;
    internal readonly List<Component> components;

    public GameObject(string name, params Type[] components)
    {
        this.components = components.Prepend(typeof(Transform)).Select(t => (Component)Activator.CreateInstance(t)).ToList();
        this.components.ForEach(c => c.gameObject = this);
        SceneManager.objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
    /// <summary>
    /// A missing method is skipped silently here, while Unity's SendMessage logs an error when no
    /// component has it.
    /// </summary>
    public void SendMessage(string methodName, object value = null) => components.ForEach(c => c.Call(methodName, value));
}

public class Component
{
    public GameObject gameObject;

    public static implicit operator bool(Component exists) => exists != null;

    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Call(string methodName, object value = null) => GetType()
        .GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, value == null ? null : [value]);
}

public class Transform : Component
{
    public Vector3 position, localScale = new(1, 1, 1);

    public void Translate(Vector3 t) => position = new(position.x + t.x, position.y + t.y, position.z + t.z);
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    private readonly List<IEnumerator> coroutines = new();

    /// <summary>
    /// Only queues the routine; Unity runs it to its first yield at once.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => coroutines.Add(routine);

    public static void Frame()
    {
        List<MonoBehaviour> behaviours = SceneManager.objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        behaviours.ForEach(b => { if (b.enabled) b.Call("FixedUpdate"); });
        behaviours.ForEach(b => { if (b.enabled) b.Call("Update"); });
        behaviours.ForEach(b => b.coroutines.RemoveAll(r => !(r.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0) && !r.MoveNext()));
        Input.pressed.Clear();
        Input.released.Clear();
    }
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

public class Camera : Component
{
    public float orthographicSize = 5;

    public static Camera main => SceneManager.objects.Find(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>();

    /// <summary>
    /// Uses orthographicSize for both axes, as if the aspect were 1, whereas Unity scales x by the
    /// camera aspect.
    /// </summary>
    public Vector3 ViewportToWorldPoint(Vector3 p) => new(transform.position.x + (2 * p.x - 1) * orthographicSize,
        transform.position.y + (2 * p.y - 1) * orthographicSize, transform.position.z + p.z);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Collider2D : Component
{
    /// <summary>
    /// Always 0.5 half-extents; Unity derives bounds from the collider's shape.
    /// </summary>
    public Bounds bounds => new(new(0.5f, 0.5f, 0));
}

public record Collision2D(GameObject gameObject)
{
    public Transform transform => gameObject.transform;
}

public static class Physics2D
{
    public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) => SceneManager.objects
        .Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c && (layerMask.value & 1 << c.gameObject.layer) != 0
            && float.Hypot(Math.Max(Math.Abs(point.x - c.transform.position.x) - c.bounds.extents.x, 0),
                Math.Max(Math.Abs(point.y - c.transform.position.y) - c.bounds.extents.y, 0)) <= radius);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Time
{
    /// <summary>
    /// A fixed, writable 0.02; in Unity it is read-only and measured each frame.
    /// </summary>
    public static float deltaTime = 0.02f;
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static readonly HashSet<string> pressed = new(), released = new();

    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
    public static bool GetButtonUp(string buttonName) => released.Contains(buttonName);
}
