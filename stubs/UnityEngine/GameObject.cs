// Stand-in for the Unity engine (not available here): GameObject, its component store, active state, tags, layers and Find*.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPersistent;
        internal bool isAsset;
        private bool active = true;

        /// <summary>
        /// Any string is accepted here, while Unity throws when the tag is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is accepted here; Unity allows only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            this.isAsset = isAsset;
            Attach(new Transform());
            if (!isAsset)
            {
                Engine.objects.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            // Deactivating calls nothing on the components here, while Unity calls OnDisable on
            // each enabled behaviour.
            if (activeInHierarchy)
            {
                foreach (Transform t in transform.GetComponentsInChildren<Transform>())
                {
                    foreach (Component c in t.gameObject.components.ToArray())
                    {
                        (c as MonoBehaviour)?.AwakeOnce();
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (c is TextMesh && GetComponent<Renderer>() == null)
            {
                Attach(new MeshRenderer());
            }
            (c as BoxCollider)?.FitToMesh();
            if (activeInHierarchy && !Engine.buildingScene)
            {
                (c as MonoBehaviour)?.AwakeOnce();
            }
            return c;
        }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb && !isAsset)
            {
                Engine.behaviours.Add(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        // Depth first, only on active objects, as in Unity.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy && !isAsset)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            // Only a renderer is attached here; Unity also adds a MeshFilter and a collider.
            go.Attach(new MeshRenderer { sharedMaterial = new Material { name = "Default-Material" } });
            return go;
        }

        public static GameObject Find(string name)
        {
            // Only the object's own name is matched here; Unity also accepts a path with slashes.
            return Engine.objects.Find(o => !o.isDestroyed && o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag just finds nothing here, while Unity throws for it.
            return Engine.objects.Find(o => !o.isDestroyed && o.activeInHierarchy && o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => !o.isDestroyed && o.activeInHierarchy && o.tag == tag).ToArray();
        }

        // Copies this hierarchy into the scene, as Instantiate does.
        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
            copy.tag = tag;
            copy.layer = layer;
            copy.active = active;
            Transform t = copy.transform;
            t.localPosition = transform.localPosition;
            t.localRotation = transform.localRotation;
            t.localScale = transform.localScale;
            if (parent != null)
            {
                t.SetParentLocal(parent);
            }
            foreach (Component c in components)
            {
                if (!(c is Transform))
                {
                    copy.Attach(c.CloneComponent());
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Clone(t);
            }
            if (parent == null && copy.activeInHierarchy)
            {
                copy.SetActive(true);
            }
            return copy;
        }

        internal void DestroyNow()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component c in components)
            {
                c.isDestroyed = true;
            }
            isDestroyed = true;
            transform.SetParentLocal(null);
            Engine.objects.Remove(this);
        }
    }
}
