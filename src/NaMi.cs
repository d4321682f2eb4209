/*
 * Makes this monster open with a ranged Attack2 and switch to melee Attack1 for the rest of its
 * life. While the monster is moving, AttackDist polls each frame and prefers Attack2 while
 * mAttack2Count is below 1. AniEnd raises the count after the first Attack2 and queues one repeat;
 * from the next animation end on, the state is forced to Attack1. Attack1 damages the player
 * directly, while Attack2 launches a projectile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class NaMi : Monster {

	/// <summary>
	/// Set to 1 at the end of the first Attack2 and never reset, so the ranged attack happens at most
	/// twice per life: the first and the one repeat queued at its end.
	/// </summary>
	private float mAttack2Count = 0;
	/// <summary>
	/// Passed as the speed argument of the Attack2 projectile.
	/// </summary>
	private float mThrowSpeed = 3.5f;

	public NaMi() {}

	public override void Awake()
	{
		base.Awake ();

		mAttack2Count = 0;
	}

	public override IEnumerator AttackDist()
	{		
		// Each pass waits one frame before checking range, and the loop ends as soon as the state
		// leaves Move.
		while (mState == CharacterState.Move) {

			yield return null;

			//공격가능?
			if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack2_Dist()) && mAttack2Count < 1) {
				// Once mAttack2Count reaches 1, this branch can no longer be taken, so only the
				// Attack1 range is checked.
				SelectAttackType (attack2_Type, CharacterState.Attack2);
			} else if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack1_Dist())) {				
				SelectAttackType (attack1_Type, CharacterState.Attack1);
			}
		}
	}

	public override void AniEnd()
	{
		mAttack1Animator.speed = 0.0f;
		mAttack2Animator.speed = 0.0f;

		//스킬 실행

		//공격 끝나자마자 1번공격
		if (mAttack2Count >= 1) {
			// The state is assigned directly, without going through SetState, before any branch
			// below runs.
			mState = CharacterState.Attack1;
		}

		// Trace: the first Attack2 end sees count 0, sets it to 1 and queues Attack2; the second
		// Attack2 end is forced here and queues Attack1 or a move.
		if (mState == CharacterState.Attack1) {

			//현재 공격범위?
			if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack1_Dist())) {
				Invoke ("Attack1_Pattern", data.atk1_time);		
			} else { 
				Invoke ("NextMovePattern", data.atk1_time);
			}

		} else if (mState == CharacterState.Attack2) {
			//두 번째스킬 실행

			if (mAttack2Count < 1) {
				//카운트 추가
				mAttack2Count++;

				//현재 공격범위?
				if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack2_Dist())) {		
					Invoke ("Attack2_Pattern", data.atk2_time);		
				} else {
					Invoke ("NextMovePattern", data.atk2_time);
				}
			}			
		}
	}

	public override void Damage()
	{
		if(mState == CharacterState.Attack1)
		{
			attack1Sound.PlaySound ();
		}
		else if(mState == CharacterState.Attack2)
		{
			attack2Sound.PlaySound ();
		}

		BagicAttackDamage ();
	}

	public override void BagicAttackDamage()
	{
		if(mState == CharacterState.Attack1)
		{
			mPlayer.DamagePlayer (data.atk1_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);
		}		
		else
		{
			// Every state other than Attack1 fires the projectile.
			AttackEffect2 ();
		}
	}

	void AttackEffect2()
	{
		float fDirX = 0.5f;
		float fDirY = 0.8f;
		float fDirZ = 0.01f;
		float fLateTime = 0.0f;
		float fScalePower = 1.0f;
		float fAniSpeed = 1.0f;

		// A Left spawn uses +0.5 on X, any other side -0.5.
		if (spawnDir == SpawnDir.Left) {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.NamiAttack, this, new Vector3(fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.NamiAttack, this, new Vector3(-fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		}
	}
}
