// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, AddComponentMenu).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null and tests false.
    /// </summary>
    public class Object
    {
        string objectName = string.Empty;
        internal bool destroyed;

        /// <summary>
        /// A component shares the name of its GameObject.
        /// </summary>
        public string name
        {
            get
            {
                Component component = this as Component;
                if (component != null && !ReferenceEquals(component.go, null))
                {
                    return component.go.name;
                }
                return objectName;
            }
            set
            {
                Component component = this as Component;
                if (component != null && !ReferenceEquals(component.go, null))
                {
                    component.go.name = value;
                    return;
                }
                objectName = value;
            }
        }


        public static void Destroy(Object obj)
        {
            Host.Destroy(obj, false);
        }

        public static void DestroyImmediate(Object obj)
        {
            Host.Destroy(obj, true);
        }

        /// <summary>
        /// Keeps target, a root GameObject or a component on one, alive when a scene is loaded in
        /// Single mode.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null))
            {
                go = ((Component)target).gameObject;
            }
            go.dontDestroyOnLoad = true;
        }

        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = ReferenceEquals(lhs, null);
            bool rhsNull = ReferenceEquals(rhs, null);
            if (lhsNull && rhsNull)
            {
                return true;
            }
            if (rhsNull)
            {
                return lhs.destroyed;
            }
            if (lhsNull)
            {
                return rhs.destroyed;
            }
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y)
        {
            return CompareBaseObjects(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !CompareBaseObjects(x, y);
        }

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists.destroyed;
        }

        public override string ToString()
        {
            return destroyed ? "null" : name + " (" + GetType().FullName + ")";
        }
    }

    /// <summary>
    /// An object of the scene: a name, a tag, an active flag, a Transform and its components.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        bool active = true;
        string objectTag = "Untagged";

        public GameObject(string name) : this(name, new Type[0])
        {
        }

        /// <summary>
        /// Adds the given components in order; with typeof(RectTransform) among them the
        /// object's Transform is a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            Host.EnsureContext();
            this.name = name;
            Transform trans = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            trans.go = this;
            this.components.Add(trans);
            Host.objects.Add(this);
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return objectTag; }
            set { objectTag = value; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return active && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// Activating runs Awake of the components that have not had it; deactivating stops their
        /// coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value || destroyed)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            active = value;
            bool isActive = activeInHierarchy;
            if (!wasActive && isActive)
            {
                Host.Activated(this);
            }
            else if (wasActive && !isActive)
            {
                Host.Deactivated(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return AddComponent(typeof(T)) as T;
        }

        /// <summary>
        /// Creates the component; a MonoBehaviour gets Awake at once when the object is active.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.go = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Host.behaviours.Add(behaviour);
                if (activeInHierarchy)
                {
                    Host.Awake(behaviour);
                }
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a component whose class, a base class or an interface has this simple or full name.
        /// </summary>
        public Component GetComponent(string type)
        {
            foreach (Component component in components)
            {
                for (Type t = component.GetType(); t != null; t = t.BaseType)
                {
                    if (t.Name == type || t.FullName == type)
                    {
                        return component;
                    }
                }
                foreach (Type t in component.GetType().GetInterfaces())
                {
                    if (t.Name == type || t.FullName == type)
                    {
                        return component;
                    }
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// <summary>
        /// This object's components and its descendants', depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectComponents(this, includeInactive, found);
            return found.ToArray();
        }

        static void CollectComponents<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                CollectComponents(child.gameObject, includeInactive, found);
            }
        }

        /// <summary>
        /// Finds an active object by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objects)
            {
                if (!go.destroyed && go.activeInHierarchy && go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls methodName on every MonoBehaviour of this active object: a one-parameter method
        /// taking value, else one without parameters.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            Host.SendMessage(this, methodName, value);
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return go.GetComponent(type);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return go.GetComponentsInChildren<T>(false);
        }
    }

    /// <summary>
    /// A component that can be enabled; a disabled behaviour gets no Start, Update, LateUpdate or
    /// OnGUI.
    /// </summary>
    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }

    /// <summary>
    /// A script component. The engine calls Awake, Start, Update, LateUpdate, OnGUI, OnDestroy and
    /// OnApplicationPause by name when the class (or a base class) declares them, public or not.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine up to its first yield at once, then each frame as its yields say.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine, null);
        }

        /// <summary>
        /// Starts the IEnumerator method of that name (private too) that takes no parameters.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            System.Reflection.MethodInfo method = Host.FindMethod(GetType(), methodName, null, false);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)method.Invoke(this, null);
            return Host.StartCoroutine(this, routine, methodName);
        }

        /// <summary>
        /// Stops the coroutines of this behaviour started by that method name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            Host.StopCoroutines(this, methodName);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
