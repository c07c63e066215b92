// Stand-in for the Unity engine (UnityEngine.dll), which can't run here: only the engine members
// that the project's files call, with plain behaviour that lets the project's code run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> s_Live = new List<Object>();
        internal static readonly List<Object> s_PendingDestroy = new List<Object>();

        internal bool m_Destroyed;

        public HideFlags hideFlags { get; set; }

        public Object()
        {
            s_Live.Add(this);
        }

        /// <summary>
        /// Deferred, as in Unity: the object is destroyed at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null && !s_PendingDestroy.Contains(obj))
            {
                s_PendingDestroy.Add(obj);
            }
        }

        /// <summary>
        /// There are no scenes to unload here, so every object already outlives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        internal virtual void DestroyNow()
        {
            m_Destroyed = true;
            s_Live.Remove(this);
        }

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = a is null || a.m_Destroyed;
            bool bIsNull = b is null || b.m_Destroyed;
            return aIsNull || bIsNull ? aIsNull == bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override void DestroyNow()
        {
            if (!m_Destroyed)
            {
                EngineLoop.SendMessage(this, "OnDestroy");
                base.DestroyNow();
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> m_Components = new List<Component>();

        public GameObject(string name)
        {
        }

        /// <summary>
        /// Creates the component and calls its Awake at once, as Unity does.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            m_Components.Add(component);
            EngineLoop.SendMessage(component, "Awake");
            return component;
        }

        internal override void DestroyNow()
        {
            foreach (Component component in m_Components)
            {
                component.DestroyNow();
            }
            base.DestroyNow();
        }
    }

    [Flags]
    public enum HideFlags
    {
        HideInHierarchy = 1,
        DontSave = 2,
        DontUnloadUnusedAsset = 4,
        HideAndDontSave = HideInHierarchy | DontSave
    }
}
