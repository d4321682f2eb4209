// Stand-in of the Unity engine: MonoBehaviour with its coroutines and invokes, and the yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float _seconds)
        {
            mSeconds = _seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoutine;
        internal string mName;
        internal bool mDone;
        // What it waits for: null (a frame), seconds left, another coroutine or a load.
        internal object mWait;
        internal float mSecondsLeft;
        internal int mWaitFrame;
    }

    /// <summary>
    /// Unlike Unity's AsyncOperation, this one has only isDone and progress, with no
    /// allowSceneActivation, priority or completed event.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    /// <summary>
    /// Unlike Unity's MonoBehaviour, this one has no StopAllCoroutines, InvokeRepeating or
    /// IsInvoking.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken;
        internal bool mEnableCalled;

        public Coroutine StartCoroutine(IEnumerator _routine)
        {
            return Engine.StartCoroutine(this, _routine, null);
        }

        public Coroutine StartCoroutine(string _methodName)
        {
            IEnumerator _routine = (IEnumerator)Engine.FindMethod(GetType(), _methodName, 0).Invoke(this, null);
            return Engine.StartCoroutine(this, _routine, _methodName);
        }

        public void StopCoroutine(string _methodName)
        {
            Engine.StopCoroutines(this, _methodName);
        }

        public void StopCoroutine(Coroutine _routine)
        {
            _routine.mDone = true;
        }

        public void Invoke(string _methodName, float _time)
        {
            Engine.AddInvoke(this, _methodName, _time);
        }

        public void CancelInvoke(string _methodName)
        {
            Engine.CancelInvoke(this, _methodName);
        }

        public void CancelInvoke()
        {
            Engine.CancelInvoke(this, null);
        }
    }
}
