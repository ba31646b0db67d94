// A stand-in for the Unity engine, the game's host: not Unity itself. It holds only the members that
// src/ calls and the few that a host needs to create objects and run frames: vector maths, timers,
// circle overlaps and scene loading, with no rendering, audio or other physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1);
        public static Vector3 down => new Vector3(0, -1);
        public static Vector3 left => new Vector3(-1, 0);
        public static Vector3 right => new Vector3(1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : Lerp(current, target, maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Object
    {
        // A clone of the original with copies of its components, put into the scene at that position.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)", original.tag) { activeSelf = original.activeSelf };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Components are copied field by field, so reference fields such as arrays are shared
            // with the original; Unity clones serialized fields and points references to the
            // original's own objects at the copy.
            foreach (var part in original.components.Skip(1)) copy.AddComponent(part.Copy());
            return copy;
        }

        // Removed after t seconds of scaled time, at the end of that frame.
        public static void Destroy(GameObject obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));
    }

    public class GameObject : Object
    {
        public string name, tag;
        public bool activeSelf = true;
        public readonly List<Component> components = new List<Component>();
        public Transform transform => (Transform)components[0];
        public Scene scene => new Scene { isLoaded = !Engine.unloading };

        // A new object goes into the current scene, as in Unity.
        public GameObject(string name, string tag = "Untagged", params Component[] parts)
        {
            this.name = name;
            this.tag = tag;
            AddComponent(new Transform());
            foreach (var part in parts) AddComponent(part);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        // Calls the method on every script of the object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // An object with no such method is skipped silently in this stub, while Unity's
            // SendMessage logs an error by default when nothing receives it.
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class MonoBehaviour : Component
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { script = this, method = methodName, next = Time.time + time, rate = repeatRate });
    }

    // A plain circle; the engine calls OnTriggerEnter2D when two of them begin to overlap.
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    // An orthographic camera: screen pixels, from the bottom left, map to world units around its position.
    public class Camera : Component
    {
        /// <summary>
        /// The screen is a fixed 450 by 800 pixels here, unlike Unity, where pixelWidth and
        /// pixelHeight follow the real screen.
        /// </summary>
        public float orthographicSize = 5, pixelWidth = 450, pixelHeight = 800;
        public static Camera main => Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault();
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            return transform.position + new Vector3((position.x - pixelWidth / 2) * unit, (position.y - pixelHeight / 2) * unit);
        }
    }

    public static class Time
    {
        const float frameStep = 0.02f;
        public static float timeScale = 1, time;
        /// <summary>
        /// Every frame lasts exactly 0.02 seconds times timeScale in this stub, whereas Unity's
        /// deltaTime is the measured time of the last frame.
        /// </summary>
        public static float deltaTime => frameStep * timeScale;
    }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Space }

    public struct Touch
    {
        public Vector2 position;
    }

    // The host sets the keys held and the touches in each frame.
    public static class Input
    {
        public static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
        public static Touch[] touches = new Touch[0];
        static readonly string[] keyNames = { "left", "right", "up", "down", "space" };
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(keyNames[(int)key]);
        public static bool GetKeyDown(string name) => held.Contains(name) && !heldBefore.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(keyNames[(int)key]);
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Application
    {
        public static bool quitCalled;
        public static void Quit() => quitCalled = true;
    }

    // The frame loop and the current scene, for the host.
    public static class Engine
    {
        internal class Repeat { public MonoBehaviour script; public string method; public float next, rate; }
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
        internal static bool unloading;

        // Empties the scene without running any script, and lets time run.
        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            invokes.Clear();
            Time.timeScale = 1;
            SceneManager.pending = null;
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts)
                if (started.Add(script)) Call(script, "Start");
            foreach (var script in scripts)
                if (script.gameObject.activeSelf) Call(script, "Update");
            foreach (var due in invokes.Where(i => i.next <= Time.time).ToList())
            {
                due.next += due.rate;
                Call(due.script, due.method);
            }
            var colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int a = 0; a < colliders.Count; a++)
                for (int b = a + 1; b < colliders.Count; b++)
                {
                    Collider2D first = colliders[a], second = colliders[b];
                    // Any two overlapping circles get OnTriggerEnter2D here, with no Rigidbody2D
                    // or isTrigger setting needed, unlike Unity, which sends it only when a
                    // trigger collider and a Rigidbody2D are involved.
                    if (Vector2.Distance(first.transform.position, second.transform.position) >= first.radius + second.radius) continue;
                    if (now.Add((first, second)) && !overlapping.Contains((first, second)))
                    {
                        first.gameObject.SendMessage("OnTriggerEnter2D", second);
                        second.gameObject.SendMessage("OnTriggerEnter2D", first);
                    }
                }
            overlapping = now;
            foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(due);
                Remove(due.obj);
            }
            Input.heldBefore = new HashSet<string>(Input.held);
            var scene = SceneManager.pending;
            if (scene == null) return;
            unloading = true;
            foreach (var obj in objects.ToList()) Remove(obj);
            unloading = false;
            destroys.Clear();
            SceneManager.activeScene = scene;
            SceneManager.pending = null;
            SceneManager.builders[scene]();
        }

        // Finds the method by name, public or not, as Unity does.
        internal static void Call(MonoBehaviour script, string methodName, object value = null)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        // Destroying what is already gone does nothing.
        static void Remove(GameObject obj)
        {
            if (!objects.Remove(obj)) return;
            invokes.RemoveAll(i => i.script.gameObject == obj);
            obj.SendMessage("OnDestroy");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // A scene is no longer loaded once its unload begins.
    public struct Scene { public bool isLoaded; }

    public static class SceneManager
    {
        // The host registers a builder for each scene name; the load happens at the end of the frame.
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static string activeScene, pending;

        public static void LoadScene(string sceneName)
        {
            if (builders.ContainsKey(sceneName)) pending = sceneName;
            else Console.Error.WriteLine($"Scene '{sceneName}' couldn't be loaded: no builder is registered under that name");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
