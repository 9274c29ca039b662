// Stand-in for the Unity engine (Unity 4 API shapes), written for this project so that its scripts run
// without Unity: objects, components, engine messages and the frame loop. No rendering, no sound, no collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;
        
        public static implicit operator bool (Object o) {
            return o != null && !o.destroyed;
        }
        
        /// <summary>
        /// Clones the GameObject of the original with its components; returns the clone's counterpart of
        /// the original.
        /// </summary>
        public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
            // Here only the components are copied, shallowly, and children and rotation are left
            // out; Unity's Instantiate copies the whole hierarchy and applies the rotation.
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            foreach (Component part in source.components) {
                if (!(part is Transform)) copy.Add((Component)part.MemberwiseClone());
            }
            copy.transform.position = position;
            copy.transform.localScale = source.transform.localScale;
            return original is Component ? copy.GetComponent(original.GetType()) : copy;
        }
        
        public static void Destroy (Object gameObject) {
            // This stub accepts only GameObjects, throwing for a Component, and removes the object
            // at once; Unity also destroys components and delays destruction until after the
            // current Update loop.
            GameObject target = (GameObject)gameObject;
            foreach (Transform child in target.transform.children) Destroy(child.gameObject);
            foreach (Component part in target.components) part.destroyed = true;
            target.destroyed = true;
            GameObject.all.Remove(target);
        }
        
        public static void DontDestroyOnLoad (Object target) {
            ((GameObject)target).kept = true;
        }
    }
    
    public sealed class GameObject : Object {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public int layer;
        public Transform transform;
        
        public GameObject (string name) {
            this.name = name;
            transform = (Transform)Add(new Transform());
            all.Add(this);
        }
        
        internal Component Add (Component part) {
            part.gameObject = this;
            if (part is MonoBehaviour) ((MonoBehaviour)part).awake = ((MonoBehaviour)part).started = false;
            components.Add(part);
            return part;
        }
        
        public T AddComponent<T> () where T : Component, new() {
            return (T)Add(new T());
        }
        
        public Component GetComponent (Type type) {
            return components.Find(type.IsInstanceOfType);
        }
        
        public T GetComponent<T> () where T : Component {
            return GetComponent(typeof(T)) as T;
        }
        
        public static GameObject Find (string name) {
            return all.Find(o => o.name == name);
        }
        
        /// <summary>Calls the method of that name, public or not, on each script of the object.</summary>
        public void SendMessage (string methodName) {
            // Here a missing method is skipped silently; Unity's SendMessage logs an error by
            // default when no script has the method.
            foreach (Component part in components.ToArray()) {
                if (part is MonoBehaviour) ((MonoBehaviour)part).Call(methodName);
            }
        }
    }
    
    public class Component : Object {
        public GameObject gameObject;
        
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent(typeof(Rigidbody2D)) as Rigidbody2D; } }
        public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
        
        public Component GetComponent (Type type) {
            return gameObject.GetComponent(type);
        }
    }
    
    public class MonoBehaviour : Component {
        internal bool awake;
        internal bool started;
        
        internal void Call (string methodName) {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) method.Invoke(this, null);
        }
        
        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public void StartCoroutine (IEnumerator routine) {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }
    }
    
    public class Transform : Component {
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        
        public Transform parent {
            get { return parentTransform; }
            // Here setting a parent keeps localPosition and leaves the old parent's child list
            // unchanged; Unity keeps the world position and moves the child out of the old list.
            set { parentTransform = value; value.children.Add(this); }
        }
        
        public Vector3 position {
            // Here parent rotation and scale are ignored, unlike Unity.
            get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
            set { localPosition = parentTransform ? value - parentTransform.position : value; }
        }
        
        public Transform Find (string name) {
            return children.Find(child => child.gameObject.name == name);
        }
    }
    
    /// <summary>
    /// The host's side of the stand-in, not a Unity API: the host builds the scene that LoadLevel names
    /// through sceneBuilder and runs the frames.
    /// </summary>
    public static class Engine {
        public static Action<string> sceneBuilder;
        internal static string pendingLevel;
        private static List<Routine> routines = new List<Routine>();
        
        internal class Routine {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float until;
        }
        
        internal static void Resume (Routine routine) {
            if (!routine.steps.MoveNext()) return;
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.frame = Time.frameCount;
            routine.until = Time.time + (wait == null ? 0 : wait.seconds);
            routines.Add(routine);
        }
        
        /// <summary>
        /// One frame of 0.02 s: Awake and Start for scripts not yet run, Update, coroutines, physics,
        /// LateUpdate, then a pending LoadLevel.
        /// </summary>
        public static void Frame () {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in all()) {
                foreach (Component part in o.components) if (part is MonoBehaviour) scripts.Add((MonoBehaviour)part);
            }
            // Here Awake runs on the frame after AddComponent; Unity calls it inside AddComponent.
            foreach (MonoBehaviour script in scripts) if (script && !script.awake) { script.awake = true; script.Call("Awake"); }
            foreach (MonoBehaviour script in scripts) if (script && !script.started) { script.started = true; script.Call("Start"); }
            foreach (MonoBehaviour script in scripts) if (script) script.Call("Update");
            foreach (Routine routine in routines.ToArray()) {
                if (!routine.owner) routines.Remove(routine);
                else if (routine.frame < Time.frameCount && routine.until <= Time.time) {
                    routines.Remove(routine);
                    Resume(routine);
                }
            }
            foreach (GameObject o in all()) {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body) body.Step();
            }
            foreach (MonoBehaviour script in scripts) if (script) script.Call("LateUpdate");
            if (pendingLevel == null) return;
            foreach (GameObject o in all()) {
                if (!o.kept && o.transform.parent == null) Object.Destroy(o);
            }
            Application.loadedLevelName = pendingLevel;
            pendingLevel = null;
            sceneBuilder(Application.loadedLevelName);
        }
        
        private static GameObject[] all () {
            return GameObject.all.ToArray();
        }
    }
}
