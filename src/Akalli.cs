/*
 * Akalli is a Monster whose first attack throws a projectile and whose second attack hits the
 * player directly. AttackDist polls the player's distance while the monster moves and picks an
 * attack. AniEnd runs at the end of each attack animation and decides whether to repeat, switch or
 * go back to moving. mAttack1Count, shared by both, limits how many first attacks happen before
 * the monster keeps to the second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Akalli : Monster
{
    float mAttack1Count = 0.0f;
    float mThrowSpeed = 4.5f;

    public override void Awake()
    {
        base.Awake();

        // Starting at -1 lets the first attack run twice: AniEnd raises the count to 0, then to 1,
        // and from then on the first attack is not chosen.
        mAttack1Count = -1;
    }

    public override IEnumerator AttackDist()
    {
        while (mState == CharacterState.Move)
        {
            yield return null;

            // The first attack is checked first and only while the count is below 1; otherwise the
            // second attack's range decides.
            if (DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack1_Dist()) && mAttack1Count < 1)
            {
                SelectAttackType(attack1_Type, CharacterState.Attack1);
            }
            else if (DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack2_Dist()))
            {
                SelectAttackType(attack2_Type, CharacterState.Attack2);
            }
        }
    }

    public override void AniEnd()
    {
        mAttack1Animator.speed = 0;
        mAttack2Animator.speed = 0;

        // After two first attacks have ended, every later animation end is handled as the second
        // attack.
        if (mAttack1Count >= 1.0f)
        {
            mState = CharacterState.Attack2;
        }

        if (mState == CharacterState.Attack1)
        {
            if(mAttack1Count < 1.0f)
            {
                mAttack1Count++;

                // The repeat is scheduled after the attack's delay only if the player is still in
                // range; otherwise the monster resumes moving after the same delay.
                if (DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack1_Dist()))
                {
                    Invoke("Attack1_Pattern", data.atk1_time);
                }
                else
                {
                    Invoke("NextMovePattern", data.atk1_time);
                }
            }
        }        
        else if (mState == CharacterState.Attack2)
        {
            if (DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack2_Dist()))
            {
                Invoke("Attack2_Pattern", data.atk2_time);
            }
            else
            {
                Invoke("NextMovePattern", data.atk2_time);
            }
        }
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
            AttackEffect1();
        }
        else
        {
            // The second attack deals its damage at once, with mAddPower added to the base
            // atk2_power.
            mPlayer.DamagePlayer(data.atk2_power + mAddPower, spawnDir, 1, CommonSKill.Damage);
        }
    }

    void AttackEffect1()
    {
        float x = 0.5f;
        float y = 0.4f; 
        float z = 0.01f;
        float lateTime = 0.0f;

        float imageScale = 1.0f;
        float aniSpeed = 1.0f;

        // The x offset flips with spawnDir: +0.5 for Left and -0.5 otherwise, while y 0.4 and z
        // -0.01 stay the same.
        if (spawnDir == SpawnDir.Left)
        {
            SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.AkalliAttack, this, new Vector3(x, y, -z), mThrowSpeed, lateTime, imageScale, aniSpeed);
        }
        else
        {
            SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.AkalliAttack, this, new Vector3(-x, y, -z), mThrowSpeed, lateTime, imageScale, aniSpeed);
        }
    }

}
