// Stand-in for the Unity engine (a host program, not rebuilt): its objects, game objects and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            var clone = new GameObject(original.name) { tag = original.tag };
            clone.transform.position = original.transform.position;
            foreach (var component in original.Components.Where(c => !(c is Transform)))
            {
                clone.Add(component.Clone());
            }
            return clone;
        }

        public static void Destroy(GameObject gameObject)
        {
            // The object leaves the scene at once here, while Unity destroys objects at the end of
            // the frame.
            Engine.Objects.Remove(gameObject);
            Engine.Coroutines.RemoveAll(c => c.Owner.gameObject == gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag;
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name = null)
        {
            this.name = name;
            Engine.Objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();

        public T GetComponent<T>() where T : Component
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Added(behaviour);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.Objects.FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Objects.Where(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;

        public void SetParent(Transform parent)
        {
            this.parent = parent;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool Started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.Coroutines.Add((this, routine));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.Coroutines.RemoveAll(c => c.Routine == routine);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Only OnEnable is called here, while Unity also calls Awake on a new instance.
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            Engine.Call(instance, "OnEnable");
            return instance;
        }
    }

    public class Sprite : Object
    {
    }
}
