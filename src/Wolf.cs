/*
 * Monster whose attack coroutines wait one frame at a time while their state holds, and stop the
 * animation and end early once the player is dead.
 */
using UnityEngine;
using System.Collections;

public class Wolf : Monster
{
    public override void Awake()
    {
        base.Awake();
    }

    public override IEnumerator Attack1()
    {
        while (mState == CharacterState.Attack1)
        {
            yield return null;

            if (mPlayer.IsDead())
            {
                StopAnimation();
                break;
            }
        }
    }

    public override IEnumerator Attack2()
    {
        while (mState == CharacterState.Attack2)
        {
            yield return null;

            if (mPlayer.IsDead())
            {
                StopAnimation();
                break;
            }
        }
    }
}
