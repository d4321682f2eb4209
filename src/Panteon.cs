/*
 * Monster that uses Attack1 while in range only until it has finished one, then keeps to Attack2.
 * AttackDist chooses by distance while moving. AniEnd freezes the animators and queues the next
 * attack or a move. Damage plays the state's sound before BagicAttackDamage hits the player.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 며느리 사슴
/// </summary>

public class Panteon : Monster
{
    /// <summary>
    /// Counts Attack1 ends; once it reaches 1, only the one repeat already queued plays Attack1,
    /// then only Attack2.
    /// </summary>
    private float mAttack1Count;
    private float mThrowSpeed = 5.2f;

    public override void Awake()
    {
        base.Awake();
        mAttack1Count = 0f;
    }

    public override IEnumerator AttackDist()
    {
        while (mState == CharacterState.Move)
        {
            yield return null;

            // Attack1 is tried first while the count is under 1; otherwise Attack2 is tried if the
            // player is within its range, and if neither holds, nothing happens this frame.
            if (DistPointToPoint(transform.position, mPlayer.transform.position, (GetAttack1_Dist()))
                && mAttack1Count < 1f)
            {
                SelectAttackType(attack1_Type, CharacterState.Attack1);
            }
            else if (DistPointToPoint(transform.position, mPlayer.transform.position, (GetAttack2_Dist())))
            {
                SelectAttackType(attack2_Type, CharacterState.Attack2);
            }
        }
    }

    public override void AniEnd()
    {
        // Speed 0 holds both animators still until the queued pattern or move resets them.
        mAttack1Animator.speed = 0f;
        mAttack2Animator.speed = 0f;

        // Sets mState directly, not through SetState, so the Attack2 branch below runs in this
        // same call; the count is reset only in Awake.
        if (mAttack1Count >= 1)
        {
            mState = CharacterState.Attack2;
        }

        if (mState == CharacterState.Attack1)
        {
            if (mAttack1Count < 1)
            {
                mAttack1Count++;

                if (DistPointToPoint(transform.position, mPlayer.transform.position, (GetAttack1_Dist())))
                {
                    Invoke("Attack1_Pattern", (data.atk1_time));
                }
                else
                {
                    // Out of range, the monster goes back to moving after the same delay instead
                    // of attacking again.
                    Invoke("NextMovePattern", (data.atk1_time));
                }
            }
        }
        else if (mState == CharacterState.Attack2)
        {
            if (DistPointToPoint(transform.position, mPlayer.transform.position, (GetAttack2_Dist())))
            {
                Invoke("Attack2_Pattern", (data.atk2_time));
            }
            else
            {
                Invoke("NextMovePattern", (data.atk2_time));
            }
        }
    }

    public override void Damage()
    {
        if(mState == CharacterState.Attack1)
        {
            attack1Sound.PlaySound();
        }
        else if (mState == CharacterState.Attack2)
        {
            attack2Sound.PlaySound();
        }

        BagicAttackDamage();
    }

    public override void BagicAttackDamage()
    {
        // Attack1 deals no direct damage here and fires a projectile through the skill manager
        // instead; any other state hits the player at once for atk2_power plus mAddPower.
        if (mState == CharacterState.Attack1)
        {
            AttackEffect1();
        }
        else
        {
            mPlayer.DamagePlayer(data.atk2_power + mAddPower, spawnDir, 1);
        }
    }

    void AttackEffect1()
    {
        float _x = 1.2f;
        float _y = 0.6f;
        float _z = 0.01f;

        float _lateTime = 0.2f;

        float _scale = 1f;
        float _aniSpeed = 1f;

        // The x offset is mirrored by spawn side, +1.2 from the left and -1.2 otherwise, while the
        // height 0.6 and z -0.01 stay the same.
        if (spawnDir == SpawnDir.Left)
        {
            SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.PanteonAttack2, this,
            new Vector3(_x, _y, -_z), mThrowSpeed, _lateTime, _scale, _aniSpeed);
        }
        else
        {
            SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.PanteonAttack2, this,
            new Vector3(-_x, _y, -_z), mThrowSpeed, _lateTime, _scale, _aniSpeed);
        }
    }
}
