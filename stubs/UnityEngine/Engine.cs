// Stand-in of the Unity engine: the frame loop, life cycle messages, scenes, copies and destruction.
// The host drives it through this class: RegisterScene, LoadScene, RunFrame, PressKey and Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string name;
            public float left;
        }

        class DelayedDestroy
        {
            public Object target;
            public float left;
        }

        const float Epsilon = 1e-5f;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> sObjects = new List<GameObject>();
        static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
        static readonly List<DelayedDestroy> sDelayed = new List<DelayedDestroy>();
        static readonly List<Object> sDestroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly HashSet<KeyCode> sPressed = new HashSet<KeyCode>();
        static string sPendingScene;
        static AsyncOperation sPendingLoad;
        static bool sBuilding;
        internal static HashSet<KeyCode> sKeysDown = new HashSet<KeyCode>();

        public static bool quitRequested { get; internal set; }
        public static event Action FrameUpdate;
        public static event Action Resetting;

        public static IEnumerable<GameObject> AllObjects { get { return sObjects.ToArray(); } }

        public static void RegisterScene(string _name, Action _build)
        {
            sScenes[_name] = _build;
        }

        public static void PressKey(KeyCode _key)
        {
            sPressed.Add(_key);
        }

        /// <summary>
        /// Destroys every root object not kept across scenes, then builds the scene and wakes what it made.
        /// </summary>
        public static void LoadScene(string _name)
        {
            foreach (GameObject _go in sObjects.ToArray())
            {
                if (_go.transform.parent == null && !_go.mKeep)
                {
                    DestroyNow(_go);
                }
            }
            int _first = sObjects.Count;
            sBuilding = true;
            try
            {
                sScenes[_name]();
            }
            finally
            {
                sBuilding = false;
            }
            foreach (GameObject _go in sObjects.GetRange(_first, sObjects.Count - _first))
            {
                if (!_go.mDestroyed && _go.activeInHierarchy)
                {
                    WakeObject(_go);
                }
            }
        }

        internal static AsyncOperation LoadSceneAsync(string _name)
        {
            sPendingScene = _name;
            sPendingLoad = new AsyncOperation();
            return sPendingLoad;
        }

        public static void RunFrame(float _seconds)
        {
            Time.frameCount++;
            // The frame length is used as given, however long it is, while Unity caps deltaTime at
            // Time.maximumDeltaTime, a third of a second by default.
            Time.deltaTime = _seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            sKeysDown = new HashSet<KeyCode>(sPressed);
            sPressed.Clear();

            // An async load here always switches on the fourth frame after the call, whatever the
            // scene holds: progress goes 0.3, 0.6, 0.9, and then the scene is built. In Unity the
            // time depends on the load.
            if (sPendingLoad != null)
            {
                // The load takes a few frames, then switches scenes.
                if (sPendingLoad.progress < 0.9f - Epsilon)
                {
                    sPendingLoad.progress += 0.3f;
                }
                else
                {
                    AsyncOperation _load = sPendingLoad;
                    sPendingLoad = null;
                    LoadScene(sPendingScene);
                    _load.progress = 1f;
                    _load.isDone = true;
                }
            }

            foreach (InvokeEntry _entry in sInvokes.ToArray())
            {
                if (!_entry.owner)
                {
                    sInvokes.Remove(_entry);
                    continue;
                }
                _entry.left -= Time.deltaTime;
                if (_entry.left <= Epsilon)
                {
                    sInvokes.Remove(_entry);
                    Call(_entry.owner, FindMethod(_entry.owner.GetType(), _entry.name, 0));
                }
            }

            foreach (Coroutine _c in sCoroutines.ToArray())
            {
                if (!_c.mDone && _c.mOwner && Ready(_c))
                {
                    Step(_c);
                }
            }
            sCoroutines.RemoveAll(_c => _c.mDone || !_c.mOwner);

            foreach (GameObject _go in sObjects.ToArray())
            {
                Animator _animator = _go.GetComponent<Animator>();
                if (_animator && _animator.enabled && _go.activeInHierarchy)
                {
                    _animator.Step();
                }
            }

            FrameUpdate?.Invoke();
            // Physics2D.Step is called once per frame here, after the frame's handlers, while
            // Unity runs physics at a fixed rate, zero or several times a frame, before Update.
            Physics2D.Step();

            foreach (DelayedDestroy _d in sDelayed.ToArray())
            {
                _d.left -= Time.deltaTime;
                if (_d.left <= Epsilon)
                {
                    sDelayed.Remove(_d);
                    sDestroyQueue.Add(_d.target);
                }
            }
            Object[] _queue = sDestroyQueue.ToArray();
            sDestroyQueue.Clear();
            foreach (Object _o in _queue)
            {
                DestroyNow(_o);
            }
        }

        /// <summary>
        /// Back to nothing: no objects, scenes, waits, keys or saved settings in memory.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject _go in sObjects)
            {
                _go.mDestroyed = true;
                foreach (Component _c in _go.mComponents)
                {
                    _c.mDestroyed = true;
                }
            }
            sObjects.Clear();
            sCoroutines.Clear();
            sInvokes.Clear();
            sDelayed.Clear();
            sDestroyQueue.Clear();
            sScenes.Clear();
            sPressed.Clear();
            sKeysDown.Clear();
            sPendingScene = null;
            sPendingLoad = null;
            quitRequested = false;
            Time.timeScale = 1f;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
            Physics2D.Reset();
            PlayerPrefs.Reset();
            Resetting?.Invoke();
        }

        internal static void Register(GameObject _go)
        {
            sObjects.Add(_go);
        }

        // ---- life cycle ----

        internal static void WakeObject(GameObject _go)
        {
            foreach (Component _c in _go.mComponents.ToArray())
            {
                WakeComponent(_c);
            }
        }

        internal static void WakeComponent(Component _c)
        {
            if (sBuilding || _c.mDestroyed || !_c.gameObject.activeInHierarchy)
            {
                return;
            }
            if (_c is MonoBehaviour _mb)
            {
                if (!_mb.mAwoken)
                {
                    _mb.mAwoken = true;
                    Send(_mb, "Awake");
                }
                if (_mb.enabled && !_mb.mEnableCalled && !_mb.mDestroyed && _mb.gameObject.activeInHierarchy)
                {
                    _mb.mEnableCalled = true;
                    Send(_mb, "OnEnable");
                }
            }
            else if (_c is Animator _animator && _animator.enabled)
            {
                _animator.Restart();
            }
        }

        internal static void ActivationChanged(GameObject _go, bool _active)
        {
            List<Component> _list = new List<Component>();
            Gather(_go.transform, _list);
            foreach (Component _c in _list)
            {
                if (_active)
                {
                    WakeComponent(_c);
                }
                else if (_c is MonoBehaviour _mb)
                {
                    Disable(_mb);
                    StopCoroutines(_mb, null);
                }
            }
        }

        static void Gather(Transform _t, List<Component> _list)
        {
            _list.AddRange(_t.gameObject.mComponents);
            foreach (Transform _child in _t.mChildren.ToArray())
            {
                Gather(_child, _list);
            }
        }

        internal static void EnabledChanged(Behaviour _b, bool _enabled)
        {
            if (_enabled)
            {
                WakeComponent(_b);
            }
            else if (_b is MonoBehaviour _mb)
            {
                Disable(_mb);
            }
        }

        static void Disable(MonoBehaviour _mb)
        {
            if (_mb.mEnableCalled)
            {
                _mb.mEnableCalled = false;
                Send(_mb, "OnDisable");
            }
        }

        // ---- messages ----

        /// <summary>
        /// The method of that name and parameter count, found on the type or its bases, private ones too.
        /// </summary>
        internal static MethodInfo FindMethod(Type _type, string _name, int _argCount)
        {
            if (!sMethods.TryGetValue((_type, _name, _argCount), out MethodInfo _found))
            {
                for (Type _t = _type; _t != null && _found == null; _t = _t.BaseType)
                {
                    foreach (MethodInfo _m in _t.GetMethods(Members))
                    {
                        if (_m.Name == _name && _m.GetParameters().Length == _argCount)
                        {
                            _found = _m;
                            break;
                        }
                    }
                }
                sMethods[(_type, _name, _argCount)] = _found;
            }
            return _found;
        }

        internal static void Send(Component _target, string _name, params object[] _args)
        {
            Call(_target, FindMethod(_target.GetType(), _name, _args.Length), _args);
        }

        static void Call(Component _target, MethodInfo _method, params object[] _args)
        {
            if (_method == null)
            {
                return;
            }
            try
            {
                _method.Invoke(_target, _args);
            }
            catch (TargetInvocationException _e)
            {
                Debug.Log("Exception in " + _target.GetType().Name + "." + _method.Name + ": " + _e.InnerException);
            }
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour _owner, IEnumerator _routine, string _name)
        {
            if (!_owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because " + _owner.gameObject.name + " is inactive");
                return null;
            }
            Coroutine _c = new Coroutine();
            _c.mOwner = _owner;
            _c.mRoutine = _routine;
            _c.mName = _name;
            sCoroutines.Add(_c);
            Step(_c);
            return _c;
        }

        internal static void StopCoroutines(MonoBehaviour _owner, string _name)
        {
            foreach (Coroutine _c in sCoroutines)
            {
                if (_c.mOwner == _owner && (_name == null || _c.mName == _name))
                {
                    _c.mDone = true;
                }
            }
        }

        static bool Ready(Coroutine _c)
        {
            if (_c.mWaitFrame >= Time.frameCount)
            {
                return false;
            }
            switch (_c.mWait)
            {
                case WaitForSeconds _:
                    _c.mSecondsLeft -= Time.deltaTime;
                    return _c.mSecondsLeft <= Epsilon;
                case Coroutine _other:
                    return _other.mDone;
                case AsyncOperation _load:
                    return _load.isDone;
                default:
                    return true;
            }
        }

        static void Step(Coroutine _c)
        {
            bool _more;
            try
            {
                _more = _c.mRoutine.MoveNext();
            }
            catch (Exception _e)
            {
                Debug.Log("Exception in coroutine of " + _c.mOwner.GetType().Name + ": " + _e);
                _more = false;
            }
            if (!_more || _c.mDone)
            {
                _c.mDone = true;
                return;
            }
            _c.mWait = _c.mRoutine.Current;
            _c.mWaitFrame = Time.frameCount;
            if (_c.mWait is WaitForSeconds _seconds)
            {
                _c.mSecondsLeft = _seconds.mSeconds;
            }
        }

        internal static void AddInvoke(MonoBehaviour _owner, string _name, float _time)
        {
            sInvokes.Add(new InvokeEntry { owner = _owner, name = _name, left = _time });
        }

        internal static void CancelInvoke(MonoBehaviour _owner, string _name)
        {
            sInvokes.RemoveAll(_e => _e.owner == _owner && (_name == null || _e.name == _name));
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object _obj, float _t)
        {
            if (_t > 0f)
            {
                sDelayed.Add(new DelayedDestroy { target = _obj, left = _t });
            }
            else
            {
                sDestroyQueue.Add(_obj);
            }
        }

        static void DestroyNow(Object _obj)
        {
            if (_obj.mDestroyed)
            {
                return;
            }
            if (_obj is GameObject _go)
            {
                Physics2D.Leave(_go);
                foreach (Transform _child in _go.transform.mChildren.ToArray())
                {
                    DestroyNow(_child.gameObject);
                }
                foreach (Component _c in _go.mComponents.ToArray())
                {
                    DestroyNow(_c);
                }
                _go.transform.mParent?.mChildren.Remove(_go.transform);
                _go.mDestroyed = true;
                sObjects.Remove(_go);
            }
            else if (_obj is Component _c)
            {
                if (_c is MonoBehaviour _mb)
                {
                    Disable(_mb);
                    StopCoroutines(_mb, null);
                    if (_mb.mAwoken)
                    {
                        Send(_mb, "OnDestroy");
                    }
                }
                _c.mDestroyed = true;
                _c.gameObject.mComponents.Remove(_c);
            }
            else
            {
                _obj.mDestroyed = true;
            }
        }

        // ---- copies ----

        internal static T Clone<T>(T _original) where T : Object
        {
            GameObject _source = _original as GameObject ?? (_original as Component).gameObject;
            Dictionary<Object, Object> _map = new Dictionary<Object, Object>();
            GameObject _copy = CopyTree(_source, _map);
            _copy.name = _source.name + "(Clone)";
            _copy.transform.localPosition = _source.transform.position;
            foreach (KeyValuePair<Object, Object> _pair in _map)
            {
                if (_pair.Key is Component _from && !(_from is Transform))
                {
                    CopyFields(_from, (Component)_pair.Value, _map);
                }
            }
            if (_copy.activeInHierarchy)
            {
                ActivationChanged(_copy, true);
            }
            return (T)_map[_original];
        }

        static GameObject CopyTree(GameObject _source, Dictionary<Object, Object> _map)
        {
            GameObject _copy = new GameObject(_source.name);
            _copy.tag = _source.tag;
            _copy.mActive = _source.mActive;
            _copy.transform.localPosition = _source.transform.localPosition;
            _copy.transform.localScale = _source.transform.localScale;
            _copy.transform.rotation = _source.transform.rotation;
            _map[_source] = _copy;
            _map[_source.transform] = _copy.transform;
            foreach (Component _c in _source.mComponents)
            {
                if (!(_c is Transform))
                {
                    Component _new = (Component)Activator.CreateInstance(_c.GetType());
                    _new.mGameObject = _copy;
                    _copy.mComponents.Add(_new);
                    _map[_c] = _new;
                }
            }
            foreach (Transform _child in _source.transform.mChildren)
            {
                GameObject _childCopy = CopyTree(_child.gameObject, _map);
                _childCopy.transform.mParent = _copy.transform;
                _copy.transform.mChildren.Add(_childCopy.transform);
            }
            return _copy;
        }

        /// <summary>
        /// Copies the script's fields (not the engine's bookkeeping), pointing references into the copied
        /// hierarchy at the copies.
        /// </summary>
        static void CopyFields(Component _from, Component _to, Dictionary<Object, Object> _map)
        {
            for (Type _t = _from.GetType(); _t != typeof(Component); _t = _t.BaseType)
            {
                if (_t == typeof(MonoBehaviour))
                {
                    continue;
                }
                foreach (FieldInfo _f in _t.GetFields(Members))
                {
                    // Every field is copied here, private and unserialized ones too, while Unity's
                    // Instantiate copies only serialized fields and leaves the rest of the copy at
                    // its defaults.
                    if (!_f.IsInitOnly)
                    {
                        _f.SetValue(_to, Remap(_f.GetValue(_from), _map));
                    }
                }
            }
        }

        static object Remap(object _value, Dictionary<Object, Object> _map)
        {
            if (_value is Object _o)
            {
                return _map.TryGetValue(_o, out Object _mapped) ? _mapped : _o;
            }
            if (_value is Array _array)
            {
                Array _copy = (Array)_array.Clone();
                for (int i = 0; i < _copy.Length; i++)
                {
                    _copy.SetValue(Remap(_array.GetValue(i), _map), i);
                }
                return _copy;
            }
            if (_value is IList _list && _value.GetType().IsGenericType)
            {
                IList _copy = (IList)Activator.CreateInstance(_value.GetType());
                foreach (object _item in _list)
                {
                    _copy.Add(Remap(_item, _map));
                }
                return _copy;
            }
            // Any other reference, such as an instance of a serializable class inside a field or
            // list, ends up shared by the original and the copy here, whereas Unity's Instantiate
            // gives the copy its own copy of serialized class instances.
            return _value;
        }
    }
}
