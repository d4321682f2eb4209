/*
 * Monster whose Attack1 animation runs at double speed and whose Attack2 also shows a mirrored
 * effect. Both attacks play the state's sound, then hit the player directly through
 * BagicAttackDamage.
 */
using UnityEngine;

/// <summary>
/// 어린 메지
/// </summary>
public class Piora : Monster
{
    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// 애니메이션이 처음 실행될 때
    /// </summary>
    public override void AniStart()
    {
        // Set on every animation start, so the doubled Attack1 speed is reapplied each time.
        mAttack1Animator.speed = 2f;
    }

    public override void Damage()
    {
        if (mState == CharacterState.Attack1)
        {
            attack1Sound.PlaySound();
        }
        else if (mState == CharacterState.Attack2)
        {
            attack2Sound.PlaySound();

            AttackEffect2();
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
            // Any state other than Attack1 deals Attack2 damage.
            mPlayer.DamagePlayer(data.atk2_power + mAddPower, spawnDir, 1);
        }
    }

    void AttackEffect2()
    {
        float _lateTime = 0.4f;

        float _scale = 1f;
        float _aniSpeed = 0.9f;

        // The effect offset is mirrored by spawn side: x is +0.3 from the left and -0.3 otherwise.
        if (spawnDir == SpawnDir.Left)
        {
            SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.Attack2, transform,
                new Vector3(0.3f, 0.6f, -0.01f), _lateTime,
                _scale, _aniSpeed);
        }
        else
        {
            SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.Attack2, transform,
                new Vector3(-0.3f, 0.6f, -0.01f), _lateTime,
                _scale, _aniSpeed);
        }
    }
}
