// Stand-in of Unity's GameObject: Unity can't run here. Objects live in one world, in creation order.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept, gone;

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
        /// in the project.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        internal override bool destroyed { get { return gone; } }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                changed(value);
            }
        }

        // Wakes or disables the components of this object and of its active children.
        internal void changed(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                if (on)
                {
                    c.wake();
                }
                else
                {
                    c.send("OnDisable");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.changed(on);
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy)
            {
                c.wake();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            // The Transform is not in the component list, so GetComponent<Transform>() gives null
            // in this stub, unlike Unity.
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value)
        {
            if (activeInHierarchy)
            {
                foreach (Component c in components.ToArray())
                {
                    c.send(methodName, value);
                }
            }
        }

        internal GameObject clone(Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = false };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in components)
            {
                Component k = c.copy();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.SetActive(activeSelf);
            return copy;
        }

        internal void destroyNow()
        {
            if (gone)
            {
                return;
            }
            if (activeInHierarchy)
            {
                changed(false);
            }
            gone = true;
            all.Remove(this);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.destroyNow();
            }
        }
    }
}
