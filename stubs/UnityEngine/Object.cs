// Stand-in for the Unity engine: objects, components, transforms and behaviours, run by Host.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object o) => !(o is null) && o.Alive;

        // A destroyed object compares equal to null, as the scripts expect.
        public static bool operator ==(Object a, Object b)
        {
            bool x = a, y = b;
            return x && y ? ReferenceEquals(a, b) : x == y;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => ReferenceEquals(this, o);

        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original) => Host.Copy(original, null);

        /// <summary>
        /// The rotation argument is ignored in this stub, unlike Unity, which gives the copy that
        /// rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Copy(original, position);

        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject is queued here: destroying a component does nothing in this stub,
            // unlike Unity, which removes that component after the delay.
            if (obj is GameObject go)
            {
                Host.destroys.Add((go, Time.now + t));
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool prefab;
        internal bool activeSelf = true;

        public Transform transform { get; }

        // A prefab is kept out of the scene until Instantiate copies it in.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            transform = AddComponent<Transform>();
            if (!prefab)
            {
                Host.objects.Add(this);
            }
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        /// <summary>
        /// Only the flag changes in this stub. Unity also calls OnEnable or OnDisable on the
        /// object's behaviours when its active state changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool Alive => !destroyed && gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    // Nothing rotates or scales the position: a child stands at its parent's position plus its own offset.
    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Quaternion rotation => Quaternion.identity;
        public Vector3 right => new Vector3(1f, 0f, 0f);
        public Vector3 up => new Vector3(0f, 1f, 0f);

        public Vector3 position
        {
            get => parentTransform is null ? local : parentTransform.position + local;
            set => local = parentTransform is null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        internal virtual void OnStart() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal override void OnStart() => Host.Send(this, "Start");

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            if (c.Step())
            {
                Host.coroutines.Add(c);
            }
            return c;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.now + time, repeat = repeatRate });
    }

    public class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        object wait;
        double since;
        int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Alive => owner;

        internal bool Ready => frame < Host.frame && (wait is WaitForSeconds w
            ? Time.now - since >= w.seconds - 1e-6
            : !(wait is WaitUntil u) || u.predicate());

        // Runs to the next yield; false once the routine has ended or failed.
        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                Host.Error(owner, "coroutine", e);
                return false;
            }
            wait = routine.Current;
            since = Time.now;
            frame = Host.frame;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitUntil
    {
        internal readonly System.Func<bool> predicate;

        public WaitUntil(System.Func<bool> predicate) => this.predicate = predicate;
    }
}
