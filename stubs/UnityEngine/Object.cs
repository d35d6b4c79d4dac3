// Stand-in for the Unity engine: the object model (objects, game objects, components, transforms).
// Only the members the game's scripts call; Unity itself is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// Imitates Unity's object model, where destroyed objects compare equal to null, game objects
    /// hold components, and transforms form a hierarchy, passing creation, destruction and
    /// messaging to Host.
    /// </summary>
    public class Object {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) {
            return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public static implicit operator bool(Object o) {
            return o != null;
        }

        public override bool Equals(object o) {
            return base.Equals(o);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public static void Destroy(Object o) {
            Host.Destroy(o);
        }

        /// <summary>
        /// DestroyImmediate makes the same Host.Destroy call as Destroy, whereas Unity defers
        /// Destroy until after the current frame and destroys at once only here.
        /// </summary>
        public static void DestroyImmediate(Object o) {
            Host.Destroy(o);
        }

        /// <summary>
        /// Passing a component throws an invalid cast here; Unity also accepts a component and
        /// keeps its game object.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) {
            ((GameObject)o).keep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        // As in Unity, listing typeof(RectTransform) makes a UI object.
        public GameObject(string name, params Type[] types) {
            this.name = name;
            // Only RectTransform is read from types; Unity would also add each other listed
            // component, but this stub ignores them.
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf {
            get { return active; }
        }

        public bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            active = value;
            Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component {
            return (T)Host.Add(this, typeof(T));
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
            if (!Host.Send(this, method, value) && options == SendMessageOptions.RequireReceiver) {
                Debug.LogWarning("SendMessage " + method + " has no receiver!");
            }
        }

        public void SendMessage(string method, SendMessageOptions options) {
            SendMessage(method, null, options);
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public string tag {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() {
            return Host.Tree(transform).Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }

        public void SendMessage(string method, SendMessageOptions options) {
            gameObject.SendMessage(method, null, options);
        }
    }

    public class Behaviour : Component {
        /// <summary>
        /// A plain field in this stub, so changing it runs no OnEnable or OnDisable as it would in
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) {
            Host.StartCoroutine(this, routine);
        }
    }

    // Local position and rotation under the parent; world values through the parent chain (no scale).
    public class Transform : Component, IEnumerable {
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent {
            get { return parentTransform; }
        }

        public void SetParent(Transform newParent) {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public void SetAsLastSibling() {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        public IEnumerator GetEnumerator() {
            return children.ToList().GetEnumerator();
        }

        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 right {
            get { return rotation * Vector3.right; }
        }

        public void LookAt(Transform target) {
            LookAt(target.position);
        }

        public void LookAt(Vector3 point) {
            if ((point - position).magnitude > 0) rotation = Quaternion.LookRotation(point - position, Vector3.up);
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo) {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }

        public Vector3 InverseTransformDirection(Vector3 direction) {
            return Quaternion.Inverse(rotation) * direction;
        }
    }

    public class RectTransform : Transform {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), sizeDelta;

        // The parent's size spread between the anchors, plus sizeDelta; sizeDelta alone at the root.
        public Rect rect {
            get {
                RectTransform p = parent as RectTransform;
                float w = sizeDelta.x, h = sizeDelta.y;
                if (p != null) {
                    w += p.rect.width * (anchorMax.x - anchorMin.x);
                    h += p.rect.height * (anchorMax.y - anchorMin.y);
                }
                // The rect is always centred as if the pivot were (0.5, 0.5); Unity offsets it by
                // the pivot.
                return new Rect(-w / 2, -h / 2, w, h);
            }
        }
    }
}
