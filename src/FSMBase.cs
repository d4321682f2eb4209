/*
 * Base state machine for characters. OnEnable starts FSMMain, which repeatedly starts the
 * coroutine whose method name equals the current CharacterState and waits for it to finish. A
 * subclass changes behaviour by setting mState and provides one IEnumerator per state name.
 */
using UnityEngine;
using System.Collections;

public class FSMBase : MonoBehaviour
{
	protected CharacterState mState;
    protected GameObject mCurrentAni;

    public SoundPlay attack1Sound;
    public SoundPlay attack2Sound;

    protected bool mDir;

    public virtual void Awake()
    {
    }

	public virtual void OnEnable()
	{
		StartCoroutine("FSMMain");
	}

	IEnumerator FSMMain()
	{
		while (true)
		{
            // Each state coroutine has to return once mState changes, as Idle does, so that this
            // loop can start the new state's coroutine.
            yield return StartCoroutine(mState.ToString());
		}
	}

    public virtual IEnumerator Idle()
    {
        while (mState == CharacterState.Idle)
        {
            yield return null;
        }
    }

	public bool IsDead()
	{
		return mState == CharacterState.Dead;
	}

	public bool DistPointToPoint(Vector3 _pos1, Vector3 _pos2, float _dist)
	{
		// Squared distances avoid a square root, and only x and z count: (0,0,0) and (3,5,4) are
		// within 6, since 9 + 16 < 36, whatever y is.
		return ((_pos1.x - _pos2.x) * (_pos1.x - _pos2.x) + (_pos1.z - _pos2.z) * (_pos1.z - _pos2.z) < _dist * _dist);
	}

    protected bool AniEndFrameCheck(ref Animator _lAni, ref Animator _rAni, float _time = 0.99f)
    {
        if (mDir)
        {
            // % 1 keeps the fraction of the current loop, so a looping clip also reports true near
            // the end of each cycle; when mDir is true the right-side animator is checked.
            if (_rAni.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > _time)
            {
                return true;
            }
        }
        else
        {
            if (_lAni.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > _time)
            {
                return true;
            }
        }

        return false;
    }

    protected bool AniEndFrameCheck(ref Animator _Ani, float _time = 0.99f)
    {
        if (_Ani.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > _time)
        {
            return true;
        }

        return false;
    }
}
