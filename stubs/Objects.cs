// Stand-in for the game engine's scene objects (UnityEngine): objects, components and the script
// life cycle that Player drives. Only the members that the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661
namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        // A destroyed object equals null and is false, as the engine's objects are.
        static bool Dead(Object o) {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o) { return !Dead(o); }

        public static bool operator ==(Object a, Object b) {
            return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static Object Instantiate(Object original) {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(false);
            copy.tag = source.tag;
            copy.components.Clear();
            foreach (Component c in source.components) {
                // MemberwiseClone copies fields shallowly, so a field that points at another
                // component of the source still points there. Unity redirects such references to
                // the copy.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                k.awakened = k.started = false;
                copy.components.Add(k);
                if (k is Transform t) {
                    copy.transform = t;
                }
            }
            // The clone is always activated here, so it wakes at once. Unity keeps the original's
            // active state, so a clone of an inactive object stays inactive.
            copy.SetActive(true);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.kept = true;
        }
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public Transform transform;
        public string tag = "Untagged";

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public static GameObject Find(string name) {
            // Only a whole name and the object's own flag count here. Unity's Find also takes a
            // path with slashes and skips objects under an inactive parent.
            return Player.objects.FirstOrDefault(o => o.active && o.name == name);
        }

        public void SetActive(bool value) {
            active = value;
            foreach (Component c in components.ToList()) {
                Awake(c);
            }
        }

        void Awake(Component c) {
            if (active && !c.awakened && c is MonoBehaviour) {
                c.awakened = true;
                Player.Call((MonoBehaviour)c, "Awake");
            }
        }

        public Component AddComponent(Type type) {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Awake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type) {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() {
            return Player.objects.Where(o => o.active && o.transform.IsChildOf(transform))
                .SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public void SendMessage(string methodName, object value = null) {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
                received |= Player.Call(b, methodName, value);
            }
            if (!received) {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object {
        internal bool awakened, started;

        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        public Transform parent;

        internal bool IsChildOf(Transform t) {
            return this == t || (parent != null && parent.IsChildOf(t));
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class Renderer : Behaviour {
    }

    public class Collider : Behaviour {
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
    }

    public class Collision {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Behaviour {
        public static void print(object message) {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine c = new Coroutine(this, routine);
            c.Step();
            if (!c.done) {
                Player.coroutines.Add(c);
            }
            return c;
        }

        public void Invoke(string methodName, float time) {
            Player.invokes.Add(new Player.Invocation { owner = this, method = methodName, due = Time.time + time });
        }
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class Coroutine {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        object wait;
        float resumeAt;
        int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready() {
            if (wait is WaitForSeconds) {
                return Time.time >= resumeAt;
            }
            if (wait is WWW) {
                return ((WWW)wait).isDone;
            }
            if (wait is Coroutine) {
                return ((Coroutine)wait).done;
            }
            return Player.frameCount > frame;
        }

        // Runs the routine to its next yield; an exception ends it, as in the engine.
        internal void Step() {
            try {
                done = !routine.MoveNext();
            } catch (Exception e) {
                Debug.Log(e);
                done = true;
            }
            if (!done) {
                wait = routine.Current;
                frame = Player.frameCount;
                if (wait is WaitForSeconds) {
                    resumeAt = Time.time + ((WaitForSeconds)wait).seconds;
                }
            }
        }
    }
}
