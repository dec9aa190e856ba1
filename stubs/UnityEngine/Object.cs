// A plain stand-in for the Unity engine, written for this project; not Unity's code.
// Objects and components: what the scripts call, and Instantiate's copy of a template.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be passed here. A component throws on this cast in this stub,
            // while Unity clones the component's object.
            var source = (GameObject)original;
            var clone = new GameObject(source.name + "(Clone)", false) { tag = source.tag };

            foreach (var component in source.components.Skip(1))
                clone.Add((Component)Activator.CreateInstance(component.GetType()));

            // Only public fields without NonSerialized are copied. Unity also copies private
            // fields marked SerializeField.
            for (var i = 1; i < source.components.Count; i++)
                foreach (var field in source.components[i].GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (!field.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        var value = field.GetValue(source.components[i]);
                        if (value == source)
                            value = clone;
                        else if (value is Component own && own.gameObject == source)
                            value = clone.components[source.components.IndexOf(own)];
                        field.SetValue(clone.components[i], value);
                    }

            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Join(clone);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Passing a component throws on this cast in this stub, while Unity removes just that
            // component.
            Engine.Destroy((GameObject)obj, t);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = Add(new Transform());
            if (inScene)
                Engine.Join(this);
        }

        public GameObject gameObject { get { return this; } }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Add(new T());
            if (live)
                Engine.Send(component, "Awake");
            return component;
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// Read-only in this stub, while Unity's Component.tag can also be set.
        /// </summary>
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Translate(Vector3 translation)
        {
            var step = rotation * translation;
            position = new Vector3(position.x + step.x, position.y + step.y, position.z + step.z);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var half = angle * Math.PI / 360;
            var length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            var sin = (float)Math.Sin(half) / length;
            var turn = new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
            var offset = turn * new Vector3(position.x - point.x, position.y - point.y, position.z - point.z);
            position = new Vector3(point.x + offset.x, point.y + offset.y, point.z + offset.z);
            rotation = turn * rotation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Repeat(this, methodName, Time.time + time, repeatRate);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        internal Vector2 force;
        internal float torque;

        public void AddForce(Vector2 force)
        {
            this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
        }

        public void AddTorque(float torque)
        {
            this.torque += torque;
        }
    }

    public class Collider2D : Component
    {
        /// <summary>
        /// Unity's Collider2D has no radius (CircleCollider2D does). The 0.5 default matches
        /// CircleCollider2D's.
        /// </summary>
        public float radius = 0.5f;
    }
}
