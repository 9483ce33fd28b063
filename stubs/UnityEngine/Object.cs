// Stand-in for Unity's engine core (UnityEngine): objects, components, the transform hierarchy,
// Instantiate and MonoBehaviour's Invoke and coroutines. Nothing is rendered; the values that the
// scripts set are kept, so a test or the console's `show` can read them.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        //---copy of the whole hierarchy; fields that point into the original point at the copies
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var peta = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = original.salin(null, peta);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localEulerAngles = rotation.euler;
            foreach (object baru in peta.Values)
            {
                if (!(baru is Component) || baru is Transform) continue;
                for (System.Type t = baru.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object isi = f.GetValue(baru);
                        if (isi != null && peta.TryGetValue(isi, out object ganti)) f.SetValue(baru, ganti);
                    }
                }
            }
            Engine.Bangun(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.simpan = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal List<Component> components = new List<Component>();
        internal bool aktif = true, simpan, hancur;

        public GameObject(string name)
        {
            this.name = name;
            // Every object here gets a RectTransform; in Unity a new GameObject has a plain
            // Transform.
            transform = new RectTransform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf => aktif;
        public bool activeInHierarchy => aktif && !hancur && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Engine.Bangun(this);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            // The transform is never put in components, so GetComponent<Transform>() gives null
            // here, while Unity returns the object's Transform.
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        public void SetActive(bool value)
        {
            bool dulu = activeInHierarchy;
            aktif = value;
            if (!dulu && activeInHierarchy) Engine.Bangun(this);
        }

        /// <summary>
        /// Only an exact name matches here; Unity's Find also takes a path with '/' separators.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);

        //---calls the method on every script of this object; a text value is turned into the
        //---parameter's type: a number, or the Collider of the object of that name
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Engine.Method(c.GetType(), methodName);
                if (m == null) continue;
                ParameterInfo[] p = m.GetParameters();
                object arg = value;
                if (value is string s && p.Length == 1 && p[0].ParameterType == typeof(Collider))
                    arg = Engine.objects.Find(o => o.name == s && o.GetComponent<Collider>() != null)?.GetComponent<Collider>();
                else if (value is string s2 && p.Length == 1 && p[0].ParameterType != typeof(string))
                    arg = System.Convert.ChangeType(s2, p[0].ParameterType, CultureInfo.InvariantCulture);
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { arg }, null);
            }
        }

        internal GameObject salin(Transform induk, Dictionary<object, object> peta)
        {
            GameObject copy = new GameObject(name) { tag = tag, aktif = aktif };
            peta[this] = copy;
            peta[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            copy.transform.SetParent(induk);
            foreach (Component c in components)
            {
                Component k = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                if (k is MonoBehaviour mb) mb.awoken = mb.started = false;
                copy.components.Add(k);
                peta[c] = k;
            }
            foreach (Transform anak in transform.anak.ToArray()) anak.gameObject.salin(copy.transform, peta);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Rutin r = new Engine.Rutin { mb = this, e = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal Transform induk;
        internal List<Transform> anak = new List<Transform>();
        public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

        public Transform parent => induk;
        public int childCount => anak.Count;
        public Transform GetChild(int index) => anak[index];

        /// <summary>
        /// Local position, angles and scale are kept as they are; Unity's SetParent keeps the world
        /// position by default and changes the local values instead.
        /// </summary>
        public void SetParent(Transform p)
        {
            induk?.anak.Remove(this);
            induk = p;
            p?.anak.Add(this);
        }

        Vector3 skala => induk == null ? localScale : Vector3.Scale(induk.skala, localScale);

        public Vector3 position
        {
            // Only parent positions and scales are applied, not parent rotations, unlike Unity's
            // world position.
            get => induk == null ? localPosition : induk.position + Vector3.Scale(induk.skala, localPosition);
            set
            {
                Vector3 s = induk == null ? new Vector3(1, 1, 1) : induk.skala, d = value - (induk == null ? new Vector3() : induk.position);
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        /// <summary>
        /// Gives only the local angles, where Unity's rotation is the world rotation including
        /// every parent.
        /// </summary>
        public Quaternion rotation => Quaternion.Euler(localEulerAngles);

        public void Translate(float x, float y, float z)
        {
            // Adds straight to localPosition, ignoring the object's rotation; Unity's Translate
            // moves along the object's own axes by default.
            localPosition += new Vector3(x, y, z);
        }
    }

    public class RectTransform : Transform { }

    public class HeaderAttribute : System.Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : System.Attribute { }
    public class RangeAttribute : System.Attribute { public RangeAttribute(float min, float max) { } }
}
