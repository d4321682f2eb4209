/*
 * AlliStar is a dashing melee monster. In Attack1 it slides along x every frame. The AttackDist
 * coroutine runs while it moves or dashes: it deals one crush hit when the player is within
 * attack-1 range and calls SelectAttackType for Attack2 within attack-2 range. When an animation
 * ends, AniEnd freezes both animators and, after data.atk2_time, either starts Attack2 again or
 * returns to Move. Every pattern method resets the animator speeds, and Attack1 plays at 2 in all
 * of them except NextMovePattern, which sets 1.
 */
using UnityEngine;
using System.Collections;

public class AlliStar : Monster
{
	bool mDashAttack;
	public SoundPlay crushSound;

	public override void Awake()
	{
		base.Awake();
		mAttack1Animator.speed = 2;
		mDashAttack = false;

		// Half of spawns open with the dash straight away instead of walking in, the base Move
		// state.
		int _rand = Random.Range(0, 2);
		if(_rand == 0){ SetState(CharacterState.Attack1); attack1Sound.PlaySound();}
	}

	public override IEnumerator AttackDist()
	{
		while(mState == CharacterState.Move || mState == CharacterState.Attack1)
		{
			yield return null;
			if( DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack1_Dist()) )
			{
				// mDashAttack limits the crush damage to one hit per dash; Awake and Attack1_Pattern
				// clear it as a dash starts.
				if(!mDashAttack && mState == CharacterState.Attack1)
				{
					if(DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack1_Dist()))
					{
						crushSound.PlaySound();
						// Damage is atk1_power plus mAddPower, e.g. 10 + 3 = 13, the same amount
						// BagicAttackDamage deals in Attack1.
						mPlayer.DamagePlayer(data.atk1_power + mAddPower, spawnDir, 1.0f, CommonSKill.Damage);
						mDashAttack = true;
					}
				}
			}

			if( DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack2_Dist()) )
			{
				SelectAttackType(attack2_Type, CharacterState.Attack2);
			}
		}
	}

	public override IEnumerator Attack1()
	{
		while(mState == CharacterState.Attack1)
		{
			yield return null;
			if(mPlayer.IsDead()){ StopAnimation(); break; }
			if(mDir){
				// When mDir is true the dash moves toward negative x at 3.2 units per second,
				// about 0.053 per frame at 60 fps.
				transform.position = new Vector3(transform.position.x + Time.deltaTime * -3.2f,
					transform.position.y, transform.position.z);
			}
			else{
				transform.position = new Vector3(transform.position.x + Time.deltaTime * 3.2f,
					transform.position.y, transform.position.z);
			}
		}
	}
	public override void Damage()
	{
		if(mState == CharacterState.Attack2){ attack2Sound.PlaySound();}
		BagicAttackDamage();
	}

	public override void AniEnd()
	{
		mAttack1Animator.speed = 0; mAttack2Animator.speed = 0; 
		// Speed 0 holds both animations still during the data.atk2_time wait before the next
		// pattern.
		if( DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack2_Dist()) )
		{
			Invoke("Attack2_Pattern", data.atk2_time);
		}
		else{ Invoke("NextMovePattern", data.atk2_time); }
	}

	public override void Attack1_Pattern()
	{
		mAttack1Animator.speed = 2; mAttack2Animator.speed = 1;
		mDashAttack = false;
		SetState(CharacterState.Attack1);
	}
	public override void Attack2_Pattern()
	{ 
		mAttack1Animator.speed = 2; mAttack2Animator.speed = 1;
		SetState(CharacterState.Attack2);
	}
	public override void NextAttackPattern() 
	{
		mAttack1Animator.speed = 2; mAttack2Animator.speed = 1;
		StartCoroutine("AttackDist"); 
	}
	public override void NextMovePattern()
	{
		mAttack1Animator.speed = 1; mAttack2Animator.speed = 1;
		SetState(CharacterState.Move); 
		StartCoroutine("AttackDist");
	}

	public override void BagicAttackDamage()
	{
		if(mState == CharacterState.Attack1)
		{
			// Only Attack1 uses atk1_power. Every other state, Attack2 included, gets atk2_power
			// with the BrokenAttack effect.
			mPlayer.DamagePlayer(data.atk1_power + mAddPower, spawnDir, 1.0f, CommonSKill.Damage);
		}
		else
		{
			mPlayer.DamagePlayer(data.atk2_power + mAddPower, spawnDir, 1.0f, CommonSKill.BrokenAttack);
		}
	}

}
