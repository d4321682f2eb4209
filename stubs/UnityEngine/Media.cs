// Stand-in of the Unity engine: sprites, sounds and animation. There is no screen or sound device:
// sprites and clips are blank placeholders, playing is a state, and an Animator plays one clip.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public struct AnimatorStateInfo
    {
        public float length;
        public float normalizedTime;
    }

    /// <summary>
    /// Plays the one clip the host gave it from its start each time its object becomes active, and calls
    /// the methods its events name on the scripts of its own object as it passes their times.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        float mLength = 1f;
        bool mLoop;
        (float time, string name)[] mEvents = new (float, string)[0];
        float mTime;
        int mStarts;

        public void SetClip(float _length, bool _loop, params (float time, string name)[] _events)
        {
            mLength = _length;
            mLoop = _loop;
            mEvents = _events;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int _layer)
        {
            return new AnimatorStateInfo { length = mLength, normalizedTime = mTime / mLength };
        }

        internal void Restart()
        {
            mTime = 0f;
            mStarts++;
        }

        internal void Step()
        {
            float _from = mTime;
            mTime += Time.deltaTime * speed;
            int _starts = mStarts;
            int _lastLoop = mLoop ? (int)(mTime / mLength) : 0;
            for (int _loop = (int)(_from / mLength); _loop <= _lastLoop; _loop++)
            {
                foreach ((float time, string name) _event in mEvents)
                {
                    float _at = _loop * mLength + _event.time;
                    if (_at < _from || _at >= mTime || (!mLoop && _loop > 0))
                    {
                        continue;
                    }
                    // An event that switched this clip off or restarted it ends the pass.
                    if (_starts != mStarts || !enabled || !gameObject.activeInHierarchy)
                    {
                        return;
                    }
                    foreach (Component _c in gameObject.mComponents.ToArray())
                    {
                        if (_c is MonoBehaviour)
                        {
                            Engine.Send(_c, _event.name);
                        }
                    }
                }
            }
        }
    }
}
