/*
 * Monster that plays each attack's sound and hits the player directly; Attack2, like any state
 * other than Attack1, also passes CommonSKill.BrokenAttack to DamagePlayer.
 */
using UnityEngine;

/// <summary>
/// 너구리
/// </summary>

public class Trundle : Monster
{
    public override void Awake()
    {
        base.Awake();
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
            mPlayer.DamagePlayer(data.atk2_power + mAddPower, spawnDir, 1, CommonSKill.BrokenAttack);
        }
    }
}
