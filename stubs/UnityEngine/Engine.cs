// A plain stand-in for the Unity engine, written for this project; not Unity's code.
// The engine's loop, its clock, keyboard, mouse, screen and level loader, driven by the host (example/, tests/).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        private static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
        private static readonly List<Repeating> repeats = new List<Repeating>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static string pending;

        private class Repeating
        {
            public MonoBehaviour behaviour;
            public string method;
            public float next;
            public float rate;
        }

        public static void Register(string level, Action build)
        {
            levels[level] = build;
        }

        public static void Load(string level)
        {
            foreach (var go in scene)
                go.live = false;
            scene.Clear();
            doomed.Clear();
            repeats.Clear();
            touching.Clear();
            pending = null;
            levels[level]();
        }

        // A template for Instantiate (Unity's prefab): it is not in the scene and gets no calls.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Step(float deltaTime, GameObject click = null)
        {
            Time.deltaTime = deltaTime;

            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
                foreach (var behaviour in fresh)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }

            if (click != null && click.live)
                Send(click, "OnMouseDown");

            // Only Update is sent each frame; Unity also sends FixedUpdate and LateUpdate.
            foreach (var behaviour in Behaviours().Where(b => b.started).ToList())
                Send(behaviour, "Update");

            foreach (var repeat in repeats.ToList())
                while (repeat.behaviour.gameObject.live && repeat.next <= Time.time)
                {
                    repeat.next += repeat.rate;
                    Send(repeat.behaviour, repeat.method);
                }

            // Force and velocity are integrated once per Step with no gravity, while a Unity
            // Rigidbody2D falls under gravity by default.
            foreach (var body in scene.SelectMany(go => go.components.OfType<Rigidbody2D>()))
            {
                body.velocity = new Vector2(body.velocity.x + body.force.x * deltaTime, body.velocity.y + body.force.y * deltaTime);
                body.angularVelocity += body.torque * deltaTime;
                body.force = new Vector2();
                body.torque = 0;
                var transform = body.transform;
                transform.position = new Vector3(transform.position.x + body.velocity.x * deltaTime, transform.position.y + body.velocity.y * deltaTime, transform.position.z);
                transform.rotation = transform.rotation * Quaternion.Euler(0, 0, body.angularVelocity * deltaTime);
            }

            var colliders = scene.SelectMany(go => go.components.OfType<Collider2D>()).ToList();
            var overlaps = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
                    // Any two overlapping circles get OnTriggerEnter2D, with no check for a
                    // trigger flag or a Rigidbody2D, both of which Unity requires.
                    if (dx * dx + dy * dy >= (a.radius + b.radius) * (a.radius + b.radius))
                        continue;
                    overlaps.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            touching = overlaps;

            GUI.labels.Clear();
            foreach (var behaviour in Behaviours().ToList())
                Send(behaviour, "OnGUI");

            // No OnDestroy is sent on removal here, unlike Unity.
            foreach (var go in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                doomed.Remove(go);
                scene.Remove(go);
                go.live = false;
                repeats.RemoveAll(r => r.behaviour.gameObject == go);
            }

            if (pending != null)
                Load(pending);
            Time.time += deltaTime;
        }

        internal static void Join(GameObject go)
        {
            go.live = true;
            scene.Add(go);
            // Unity sends OnEnable after Awake; this stub does not.
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, "Awake");
        }

        internal static void Destroy(GameObject go, float t)
        {
            if (go.live)
                doomed[go] = Math.Min(Time.time + t, doomed.GetValueOrDefault(go, float.MaxValue));
        }

        internal static void Repeat(MonoBehaviour behaviour, string method, float next, float rate)
        {
            repeats.Add(new Repeating { behaviour = behaviour, method = method, next = next, rate = rate });
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return scene.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>());
        }

        private static void Send(GameObject go, string message, params object[] args)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, args);
        }

        // Calls the script's method of that name, if it has one; what it throws is written out and the frame goes on.
        internal static void Send(Component behaviour, string message, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null || !behaviour.gameObject.live)
                return;
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// These are fields that Engine.Step sets; in Unity they are read-only properties.
        /// </summary>
        public static float time;
        public static float deltaTime;
    }

    public static class Input
    {
        // What the host holds down: an axis's value, or 1 for a button.
        public static readonly Dictionary<string, float> held = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            // A name that is not held gives 0 here, where Unity throws for an axis that is not set
            // up, and no smoothing is applied as Unity does for keys.
            return held.GetValueOrDefault(axisName);
        }

        public static bool GetButton(string buttonName)
        {
            return GetAxis(buttonName) != 0;
        }
    }

    public static class GUI
    {
        // The screen: the labels of the last OnGUI pass.
        public static readonly List<(Rect, string)> labels = new List<(Rect, string)>();

        public static void Label(Rect position, string text)
        {
            labels.Add((position, text));
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.pending = name;
        }
    }
}
