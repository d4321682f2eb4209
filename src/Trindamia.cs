/*
 * Monster whose Attack2 runs at double animation speed and repeats back to back before a new
 * attack is drawn at random. mAttack2Count tracks the repeats, AniStart plays the Attack2 effect
 * and sound on one play of each chain, and Attack2 damage adds mAddPower twice.
 */
using UnityEngine;

/// <summary>
/// 이름모를 몬스터
/// </summary>
public class Trindamia : Monster
{
    /// <summary>
    /// Starts at -1, so the first chain has three Attack2 plays: the ends at -1 and at 0 each raise
    /// the count and replay at once, and the end at 1 draws again. A chain entered with the count
    /// at 0 has two plays.
    /// </summary>
    private float mAttack2Count;

    public override void Awake()
    {
        base.Awake();
        // Every pattern method below sets these speeds again, since AniEnd sets them to 0.
        mAttack2Animator.speed = 2f;
        mAttack2Count = -1f;
    }

    public override void AniEnd()
    {
        mAttack1Animator.speed = 0f;
        mAttack2Animator.speed = 0f;

        // A random pick follows every Attack1 end and every Attack2 end with a count above 0; the
        // branches below act on mState as it stands after that call.
        if (mState == CharacterState.Attack1 
            || mState == CharacterState.Attack2 && mAttack2Count > 0)
        {
            SelectRandomAttackType();
        }

        if (mState == CharacterState.Attack1)
        {
            if (DistPointToPoint(transform.position, mPlayer.transform.position, (GetAttack1_Dist())))
            {
                Invoke("Attack1_Pattern", (data.atk1_time));
            }
            else
            {
                Invoke("NextMovePattern", (data.atk1_time));
            }
        }
        else if(mState == CharacterState.Attack2)
        {
            if (mAttack2Count > 0)
            {
                if (DistPointToPoint(transform.position, mPlayer.transform.position, (GetAttack2_Dist())))
                {
                    Invoke("Attack2_Pattern", (data.atk2_time));
                }
                else
                {
                    Invoke("NextMovePattern", (data.atk2_time));
                }
                // Reset only on this path, so a draw that switches to Attack1 leaves the count at
                // 1, and the next Attack2 chain draws again after one play.
                mAttack2Count = 0;
            }
            else
            {
                mAttack2Count++;
                // Called directly, with no delay, so the repeat follows the previous play at once.
                Attack2_Pattern();
            }
        }
    }

    public override void Attack1_Pattern()
    {
        mAttack1Animator.speed = 1f;
        mAttack2Animator.speed = 2f;
        SetState(CharacterState.Attack1);
    }

    public override void Attack2_Pattern()
    {
        mAttack1Animator.speed = 1f;
        mAttack2Animator.speed = 2f;
        SetState(CharacterState.Attack2);
    }

    public override void NextAttackPattern()
    {
        mAttack1Animator.speed = 1f;
        mAttack2Animator.speed = 2f;
        StartCoroutine("AttackDist");
    }

    public override void NextMovePattern()
    {
        mAttack1Animator.speed = 1f;
        mAttack2Animator.speed = 2f;
        SetState(CharacterState.Move);
        StartCoroutine("AttackDist");
    }

    /// <summary>
    /// 애니메이션이 처음 실행될 때
    /// </summary>
    public override void AniStart()
    {
        // In the first chain the count is 0 when the second play starts, so the effect comes then;
        // the first play starts at -1 and gets none.
        if(mState == CharacterState.Attack2 && mAttack2Count == 0)
        {
            AttackEffect2();
            attack2Sound.PlaySound();
        }
    }

    public override void Damage()
    {
        if (mState == CharacterState.Attack1)
        {
            attack1Sound.PlaySound();
        }

        BagicAttackDamage();
    }

    public override void BagicAttackDamage()
    {
        if (mState == CharacterState.Attack1)
        {
            mPlayer.DamagePlayer(data.atk1_power + mAddPower, spawnDir, 1);
        }
        else
        {
            // mAddPower is added twice here, and 2 is passed as the last argument where Attack1
            // passes 1.
            mPlayer.DamagePlayer(data.atk2_power + mAddPower + mAddPower, spawnDir, 2);
        }
    }

    void AttackEffect2()
    {
        float _lateTime = 0f;

        float _scale = 2f;
        float _aniSpeed = 0.9f;

        float _destroyTime = 2;

        SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.SwingAttack, transform,
    new Vector3(0, 0.6f, -0.01f), _lateTime,
    _scale, _aniSpeed, _destroyTime);
    }
}
