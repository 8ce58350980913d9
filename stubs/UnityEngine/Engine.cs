// Stand-in for the Unity engine's player loop: the scene, frames, coroutines, circle triggers and the inspector.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public IEnumerator steps;
            public MonoBehaviour owner;
            public float resumeAt;
        }

        public static readonly List<GameObject> Scene = new();
        static readonly List<Routine> routines = new();
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new();
        static int frame;

        /// <summary>Sets a field by name, as the inspector does from the scene file.</summary>
        public static void Set(object target, string field, object value) => target.GetType().GetField(field, Members).SetValue(target, value);

        /// <summary>Steps fixed 0.02 s frames for the given time.</summary>
        public static void Run(float seconds)
        {
            // Each frame sends FixedUpdate and Update once with the same 0.02 s step; in Unity,
            // Update runs once per rendered frame and FixedUpdate zero or more times between
            // frames.
            for (int n = (int)System.MathF.Round(seconds / Time.fixedDeltaTime); n > 0; n--)
            {
                Time.time = ++frame * Time.fixedDeltaTime;
                Each("FixedUpdate");
                Triggers();
                Each("Update");
                foreach (Routine r in routines.ToArray())
                {
                    if (routines.Contains(r) && (r.owner == null || Scene.Contains(r.owner.gameObject)) && Time.time > r.resumeAt)
                    {
                        Step(r);
                    }
                }
            }
        }

        /// <summary>Unloads the scene: its objects, coroutines and timers.</summary>
        public static void Clear()
        {
            Scene.Clear();
            routines.Clear();
            touching.Clear();
        }

        internal static void Send(Component c, string message, params object[] args) => c.GetType().GetMethod(message, Members)?.Invoke(c, args);

        internal static void StartRoutine(IEnumerator steps, MonoBehaviour owner)
        {
            var r = new Routine { steps = steps, owner = owner };
            routines.Add(r);
            Step(r);
        }

        internal static IEnumerator DestroyAfter(GameObject obj, float t)
        {
            yield return new WaitForSeconds(t);
            Scene.Remove(obj);
        }

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            // A coroutine waits one frame, or its seconds less a margin for the float clock.
            r.resumeAt = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds - 0.001f : 0f);
        }

        static void Each(string message)
        {
            foreach (GameObject g in Scene.ToArray())
            {
                Tell(g, message);
            }
        }

        /// <summary>Sends a message to every enabled script of an active object, Start first if it has not run.</summary>
        static void Tell(GameObject g, string message, params object[] args)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (Scene.Contains(g) && g.activeSelf && c is Behaviour b && b.enabled)
                {
                    if (!b.started)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                    Send(b, message, args);
                }
            }
        }

        static void Triggers()
        {
            var circles = Scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<CircleCollider2D>()).ToList();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < circles.Count; i++)
            {
                for (int j = i + 1; j < circles.Count; j++)
                {
                    CircleCollider2D a = circles[i], b = circles[j];
                    Vector2 gap = a.transform.position - b.transform.position;
                    // Unity 2D physics sends trigger messages only when one of the pair has a
                    // Rigidbody2D; here any two active circles, one a trigger, suffice, and other
                    // shapes are never tested.
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && gap.magnitude < a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            var entered = now.Except(touching).ToList();
            var exited = touching.Except(now).ToList();
            touching = now;
            Touch(entered, "OnTriggerEnter2D");
            Touch(exited, "OnTriggerExit2D");
        }

        static void Touch(List<(CircleCollider2D, CircleCollider2D)> pairs, string message)
        {
            foreach (var (a, b) in pairs)
            {
                Tell(a.gameObject, message, b);
                Tell(b.gameObject, message, a);
            }
        }
    }
}
