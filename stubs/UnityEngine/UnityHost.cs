// Stand-in only, not part of Unity: the host side of the engine stand-in. Unity runs the frames of
// its scenes; here the example or a test calls Frame, and Reset empties the world between runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class UnityHost
    {
        class Waiting
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double at;
            public int frame;
        }

        static List<Waiting> coroutines = new List<Waiting>();
        static List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
        static double clock;
        static int frames;

        // The build index of the scene last loaded by SceneManager.LoadScene, -1 before any.
        public static int loadedScene = -1;

        // One frame of the given length: Start for new components, FixedUpdate, Update, the
        // coroutines that are due, then the objects whose destruction is due.
        public static void Frame(float deltaTime)
        {
            frames++;
            clock += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (string message in new[] { "Start", "FixedUpdate", "Update" })
            {
                foreach (Component c in GameObject.all.SelectMany(g => g.components).ToArray())
                {
                    if (c.awoken && c.gameObject.activeInHierarchy && c.started != (message == "Start"))
                    {
                        c.started = true;
                        c.send(message);
                    }
                }
            }
            foreach (Waiting w in coroutines.ToArray())
            {
                if (w.owner == null)
                {
                    coroutines.Remove(w);
                }
                else if (w.at < 0 ? frames > w.frame : clock >= w.at - 1e-6)
                {
                    coroutines.Remove(w);
                    step(w.owner, w.routine);
                }
            }
            foreach (KeyValuePair<GameObject, double> d in doomed.ToArray())
            {
                if (clock >= d.Value - 1e-6)
                {
                    doomed.Remove(d);
                    d.Key.destroyNow();
                }
            }
        }

        // Empties the world (each object disabled and destroyed), PlayerPrefs and the clock.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToArray())
            {
                g.destroyNow();
            }
            coroutines.Clear();
            doomed.Clear();
            PlayerPrefs.ints.Clear();
            clock = 0;
            frames = 0;
            loadedScene = -1;
        }

        // Sets a [SerializeField] private field as Unity's serializer does from the scene's data.
        public static void Serialize(Component component, string field, object value)
        {
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
        }

        internal static void step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                coroutines.Add(new Waiting { owner = owner, routine = routine, at = wait == null ? -1 : clock + wait.seconds, frame = frames });
            }
        }

        internal static void stop(MonoBehaviour owner)
        {
            coroutines.RemoveAll(w => w.owner == owner);
        }

        internal static void destroy(GameObject g, float t)
        {
            doomed.Add(new KeyValuePair<GameObject, double>(g, clock + t));
        }
    }
}
