// Stand-in for the Unity engine's player loop: not part of Unity's API; the host calls RunFrame where Unity would run a frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> pending = new List<(Object, float)>();
        internal static float time;

        // One frame of the given length: Start once on each behaviour that has not started, then Update on each,
        // then each Destroy whose time has come.
        public static void RunFrame(float seconds)
        {
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            // Unity starts and updates only enabled behaviours; this stub has no enabled flag, so
            // every behaviour runs.
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b))
                Call(behaviour, "Update");

            time += seconds;
            foreach (var (obj, due) in pending.Where(p => p.due <= time).ToList())
            {
                pending.Remove((obj, due));
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    objects.Remove(gameObject);
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
            }
        }

        // Unity finds Awake, Start and Update by name, private or not.
        internal static void Call(Component component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}
