// Stand-in of the Unity engine: 2D trigger colliders and rigid bodies, axis-aligned boxes only.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Overlaps(Collider2D _other)
        {
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        Vector3 Center { get { Vector3 _s = transform.lossyScale; return transform.position + new Vector3(offset.x * _s.x, offset.y * _s.y); } }
        Vector3 Half { get { Vector3 _s = transform.lossyScale; return new Vector3(size.x * _s.x / 2f, size.y * _s.y / 2f); } }

        internal override bool Overlaps(Collider2D _other)
        {
            BoxCollider2D _box = _other as BoxCollider2D;
            if (_box == null)
            {
                return false;
            }
            Vector3 _d = Center - _box.Center;
            Vector3 _h = Half + _box.Half;
            return System.Math.Abs(_d.x) < _h.x && System.Math.Abs(_d.y) < _h.y;
        }
    }

    public class Rigidbody2D : Component
    {
        // A force acts over one physics step of 0.02 s on a mass of 1.
        const float ForceStep = 0.02f;

        public Vector2 velocity;

        public void AddForce(Vector2 _force)
        {
            velocity = velocity + _force * ForceStep;
        }
    }

    /// <summary>
    /// Moves the rigid bodies, then sends OnTriggerEnter2D and OnTriggerExit2D as box pairs start and
    /// stop overlapping.
    /// </summary>
    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> sTouching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            sTouching.Clear();
        }

        internal static void Step()
        {
            List<Collider2D> _colliders = new List<Collider2D>();
            foreach (GameObject _go in Engine.AllObjects)
            {
                if (!_go.activeInHierarchy)
                {
                    continue;
                }
                Rigidbody2D _body = _go.GetComponent<Rigidbody2D>();
                if (_body)
                {
                    // Only velocity moves the body. No gravity, drag or mass acts on it, whereas
                    // in Unity a Rigidbody2D with its default gravity scale of 1 falls.
                    _go.transform.position = _go.transform.position + (Vector3)(_body.velocity * Time.deltaTime);
                }
                foreach (Component _c in _go.mComponents)
                {
                    if (_c is Collider2D _collider && _collider.enabled)
                    {
                        _colliders.Add(_collider);
                    }
                }
            }

            HashSet<(Collider2D, Collider2D)> _now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < _colliders.Count; i++)
            {
                for (int j = i + 1; j < _colliders.Count; j++)
                {
                    // Any two enabled boxes on different objects report to each other here, with
                    // no isTrigger flag and no Rigidbody2D needed. In Unity, a trigger message
                    // needs a trigger collider and a Rigidbody2D on at least one side.
                    if (_colliders[i].gameObject != _colliders[j].gameObject && _colliders[i].Overlaps(_colliders[j]))
                    {
                        _now.Add((_colliders[i], _colliders[j]));
                    }
                }
            }
            foreach ((Collider2D, Collider2D) _pair in sTouching)
            {
                if (!_now.Contains(_pair))
                {
                    Tell(_pair.Item1, _pair.Item2, "OnTriggerExit2D");
                }
            }
            foreach ((Collider2D, Collider2D) _pair in _now)
            {
                if (!sTouching.Contains(_pair))
                {
                    Tell(_pair.Item1, _pair.Item2, "OnTriggerEnter2D");
                }
            }
            sTouching = _now;
        }

        /// <summary>
        /// An object being destroyed leaves its pairs first, while both sides can still hear it.
        /// </summary>
        internal static void Leave(GameObject _go)
        {
            foreach ((Collider2D, Collider2D) _pair in new List<(Collider2D, Collider2D)>(sTouching))
            {
                if (_pair.Item1.gameObject == _go || _pair.Item2.gameObject == _go)
                {
                    sTouching.Remove(_pair);
                    Tell(_pair.Item1, _pair.Item2, "OnTriggerExit2D");
                }
            }
        }

        static void Tell(Collider2D _a, Collider2D _b, string _message)
        {
            Send(_a, _b, _message);
            Send(_b, _a, _message);
        }

        static void Send(Collider2D _to, Collider2D _other, string _message)
        {
            if (!_to.gameObject)
            {
                return;
            }
            foreach (Component _c in _to.gameObject.mComponents.ToArray())
            {
                if (_c is MonoBehaviour && _c)
                {
                    Engine.Send(_c, _message, _other);
                }
            }
        }
    }
}
