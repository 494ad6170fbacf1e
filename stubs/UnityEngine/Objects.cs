// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Destroy waits for the end of the frame, and a destroyed object
// compares equal to null, as in Unity. The frames themselves are run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    /// <summary>
    /// The type argument is ignored in this stub, so nothing is added for it, unlike Unity, which
    /// adds the required component when the script is added.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class Object
    {
        string isim = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return isim; } set { isim = value; } }

        static bool YokMu(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !YokMu(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (YokMu(a) || YokMu(b)) return YokMu(a) && YokMu(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob && this == ob; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object o) { Engine.Destroy(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component c ? c.gameObject : o as GameObject;
            go.transform.root.gameObject.persistent = true;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static Object Instantiate(Object original)
        {
            if (original is Component c) return Engine.Instantiate(c.gameObject).GetComponent(c.GetType());
            return Engine.Instantiate((GameObject)original);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool aktif = true;
        internal bool prefab, persistent;
        readonly Transform tr;

        /// <summary>
        /// A plain field that accepts any string in this stub, unlike Unity, which throws when a
        /// tag that is not defined in the tag manager is set.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool ui)
        {
            this.name = name;
            tr = ui ? new RectTransform() : new Transform();
            tr.go = this;
            components.Add(tr);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return tr; } }
        public bool activeSelf { get { return aktif; } }
        public bool activeInHierarchy { get { return aktif && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
        internal bool InScene { get { return !destroyed && !tr.root.gameObject.prefab; } }

        /// <summary>
        /// Only the flag is stored here, unlike Unity, where SetActive also sends OnEnable or
        /// OnDisable to the object's scripts.
        /// </summary>
        public void SetActive(bool value) { aktif = value; }
        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c)); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            return c;
        }

        public static GameObject Find(string name)
        {
            // The whole name is compared, so a path such as "Parent/Child" finds nothing here,
            // unlike Unity, which follows a path written with slashes.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.InScene && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public bool CompareTag(string t) { return go.CompareTag(t); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && go.activeInHierarchy; } }
    }

    public class Coroutine { internal IEnumerator rutin; }
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float saniye;
        public WaitForSeconds(float seconds) { saniye = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.sahip == this); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Metod(GetType(), methodName).Invoke(this, null));
        }
        public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.sahip == this); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform ust;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return ust; } set { SetParent(value, true); } }
        public Transform root { get { return ust == null ? this : ust.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        /// <summary>
        /// Only world position and rotation are kept, unlike Unity, which also changes localScale
        /// so that the world scale stays the same.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (ust != null) ust.children.Remove(this);
            ust = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public Vector3 lossyScale { get { return ust == null ? localScale : Vector3.Scale(ust.lossyScale, localScale); } }
        public Vector3 position
        {
            get { return ust == null ? localPosition : ust.TransformPoint(localPosition); }
            set { localPosition = ust == null ? value : ust.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return ust == null ? localRotation : ust.rotation * localRotation; }
            set { localRotation = ust == null ? value : Quaternion.Inverse(ust.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
