// Stand-in for the Unity engine's player loop: scene loading, Awake/Start/Update, coroutines and the clock.
// The console host drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private const float Step = 0.5f;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static float Time;
        internal static readonly List<(MonoBehaviour Owner, IEnumerator Routine)> Coroutines = new List<(MonoBehaviour, IEnumerator)>();
        private static bool _building;

        // Runs one frame: Start where due, Update, the coroutines, then a pending scene load; says whether it loaded one
        public static bool Frame()
        {
            Time += Step;
            foreach (var behaviour in Behaviours().Where(b => !b.Started && Objects.Contains(b.gameObject)))
            {
                behaviour.Started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours().Where(b => b.Started && Objects.Contains(b.gameObject)))
            {
                Call(behaviour, "Update");
            }
            foreach (var coroutine in Coroutines.ToList())
            {
                if (coroutine.Routine.Current is WaitForSeconds wait && Time < wait.ResumeAt) continue;
                if (!coroutine.Routine.MoveNext()) Coroutines.Remove(coroutine);
            }
            Input.Clear();

            var scene = SceneManager.Pending;
            if (scene == null) return false;
            SceneManager.Pending = null;
            foreach (var gameObject in Objects.ToList()) Object.Destroy(gameObject);
            _building = true;
            SceneManager.Builders[scene]();
            _building = false;
            foreach (var behaviour in Behaviours()) Call(behaviour, "Awake");
            return true;
        }

        internal static void Added(MonoBehaviour behaviour)
        {
            if (!_building) Call(behaviour, "Awake");
        }

        internal static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.CreateDelegate<Action>(target).Invoke();
        }

        // Newest object first, as a gesture recogniser made during play must see input before the views draw
        private static List<MonoBehaviour> Behaviours()
        {
            return Enumerable.Reverse(Objects).SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
        }
    }

    public class WaitForSeconds
    {
        public readonly float ResumeAt;

        public WaitForSeconds(float seconds)
        {
            ResumeAt = Engine.Time + seconds;
        }
    }

    public static class Application
    {
        public static bool isPlaying => true;
    }
}
