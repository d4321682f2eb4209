// Stand-in of the Unity engine: the object model (Object, GameObject, Component, Behaviour, Transform).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string mName;
        internal bool mDestroyed;

        public string name
        {
            get { return this is Component _c ? _c.gameObject.name : mName; }
            set
            {
                if (this is Component _c)
                {
                    _c.gameObject.name = value;
                }
                else
                {
                    mName = value;
                }
            }
        }

        static bool IsNull(Object _o)
        {
            return ReferenceEquals(_o, null) || _o.mDestroyed;
        }

        public static implicit operator bool(Object _o)
        {
            return !IsNull(_o);
        }

        public static bool operator ==(Object _a, Object _b)
        {
            if (IsNull(_a) || IsNull(_b))
            {
                return IsNull(_a) && IsNull(_b);
            }
            return ReferenceEquals(_a, _b);
        }

        public static bool operator !=(Object _a, Object _b)
        {
            return !(_a == _b);
        }

        public override bool Equals(object _o)
        {
            return _o is Object _other ? this == _other : _o == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object _obj, float _t = 0f)
        {
            if (_obj)
            {
                Engine.ScheduleDestroy(_obj, _t);
            }
        }

        public static void DontDestroyOnLoad(Object _obj)
        {
            GameObject _go = _obj as GameObject ?? (_obj as Component)?.gameObject;
            // Only the root of the object's hierarchy is marked, so calling this on a child keeps
            // its whole tree here. Unity keeps only root objects and, for a child, warns and keeps
            // nothing.
            _go.transform.Root.gameObject.mKeep = true;
        }

        public static T Instantiate<T>(T _original) where T : Object
        {
            return Engine.Clone(_original);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActive = true;
        internal bool mKeep;
        readonly Transform mTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string _name)
        {
            name = _name;
            mTransform = new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            Engine.Register(this);
        }

        public Transform transform { get { return mTransform; } }
        public bool activeSelf { get { return mActive; } }

        public bool activeInHierarchy
        {
            get { return mActive && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool _value)
        {
            if (mActive == _value)
            {
                return;
            }
            bool _was = activeInHierarchy;
            mActive = _value;
            if (_was != activeInHierarchy)
            {
                Engine.ActivationChanged(this, !_was);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type _type)
        {
            Component _c = (Component)Activator.CreateInstance(_type);
            _c.mGameObject = this;
            mComponents.Add(_c);
            if (activeInHierarchy)
            {
                Engine.WakeComponent(_c);
            }
            return _c;
        }

        public T GetComponent<T>()
        {
            foreach (Component _c in mComponents)
            {
                if (_c is T _t && !_c.mDestroyed)
                {
                    return _t;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return mTransform.GetComponentsInChildren<T>();
        }

        public static GameObject Find(string _name)
        {
            foreach (GameObject _go in Engine.AllObjects)
            {
                // Only an exact match on the object's own name is found. Unity's GameObject.Find
                // also accepts a path, such as a parent's name and a child's name joined by a
                // slash.
                if (_go.name == _name && _go.activeInHierarchy)
                {
                    return _go;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string _tag)
        {
            foreach (GameObject _go in Engine.AllObjects)
            {
                if (_go.tag == _tag && _go.activeInHierarchy)
                {
                    return _go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }

        public string tag
        {
            get { return mGameObject.tag; }
            set { mGameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform _t = transform; _t != null; _t = _t.parent)
            {
                T _c = _t.gameObject.GetComponent<T>();
                if (_c != null && _t.gameObject.activeInHierarchy)
                {
                    return _c;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] _all = GetComponentsInChildren<T>();
            return _all.Length > 0 ? _all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> _list = new List<T>();
            transform.Collect(_list);
            return _list.ToArray();
        }
    }

    public class Behaviour : Component
    {
        bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                {
                    return;
                }
                mEnabled = value;
                if (gameObject != null && gameObject.activeInHierarchy)
                {
                    Engine.EnabledChanged(this, value);
                }
            }
        }
    }

    /// <summary>
    /// Positions are kept local to the parent; the world position adds the parents' positions.
    /// </summary>
    public class Transform : Component
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get { return mParent; } }
        public int childCount { get { return mChildren.Count; } }

        public Vector3 position
        {
            // Parents' scale and rotation play no part here. In Unity, a child's local position is
            // scaled and rotated by its parents before it is added.
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 _s = mParent == null ? Vector3.one : mParent.lossyScale;
                // The absolute values make a mirrored object report a positive scale. Unity's
                // lossyScale keeps the negative sign.
                return new Vector3(Math.Abs(_s.x * localScale.x), Math.Abs(_s.y * localScale.y), Math.Abs(_s.z * localScale.z));
            }
        }

        internal Transform Root { get { return mParent == null ? this : mParent.Root; } }

        public int GetChildCount()
        {
            return childCount;
        }

        public Transform GetChild(int _index)
        {
            return mChildren[_index];
        }

        public void SetParent(Transform _parent)
        {
            Vector3 _world = position;
            bool _was = gameObject.activeInHierarchy;
            mParent?.mChildren.Remove(this);
            mParent = _parent;
            _parent?.mChildren.Add(this);
            position = _world;
            if (_was != gameObject.activeInHierarchy)
            {
                Engine.ActivationChanged(gameObject, !_was);
            }
        }

        /// <summary>
        /// Components of type T on active objects of this hierarchy, depth first.
        /// </summary>
        internal void Collect<T>(List<T> _list)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component _c in gameObject.mComponents)
            {
                if (_c is T _t && !_c.mDestroyed)
                {
                    _list.Add(_t);
                }
            }
            foreach (Transform _child in mChildren.ToArray())
            {
                _child.Collect(_list);
            }
        }
    }

    public class ScriptableObject : Object
    {
    }
}
