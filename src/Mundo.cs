using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Mundo : Monster {

	/// <summary>
	/// Set to 1 at the end of the first Attack1 and never reset, so the knife is thrown at most twice
	/// per life: the first throw and the one repeat queued at its end.
	/// </summary>
	private float mAttack1Count = 0;
	private float mThrowSpeed = 4.5f;

	public Mundo() {}

	public override void Awake()
	{
		base.Awake ();

		mAttack1Count = 0;
	}

	public override IEnumerator AttackDist()
	{		
		while (mState == CharacterState.Move) {

			yield return null;

			//공격가능?
			if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack1_Dist()) && mAttack1Count < 1) {
				SelectAttackType (attack1_Type, CharacterState.Attack1);
			} else if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack2_Dist())) {				
				SelectAttackType (attack2_Type, CharacterState.Attack2);
			}
		}
	}

	public override void AniEnd()
	{
		mAttack1Animator.speed = 0.0f;
		mAttack2Animator.speed = 0.0f;

		//첫 번째스킬 실행
		//스킬 실행

		//공격 끝나자마자 2번공격
		if (mAttack1Count >= 1) {
			// After the first Attack1, every later animation end is treated as Attack2.
			mState = CharacterState.Attack2;
		}

		if (mState == CharacterState.Attack1) {
			//현재 공격범위?
			if (mAttack1Count < 1) {
				//첫 번째 공격 카운트
				mAttack1Count++;

				if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack1_Dist())) {
					
					// This runs only on the first Attack1 end, because the count goes up just
					// before this check.
					Invoke ("Attack1_Pattern", data.atk1_time);		

				} else {
					Invoke ("NextMovePattern", data.atk1_time);
				}		
			}
		} else if (mState == CharacterState.Attack2) {
			//현재 공격범위?

			if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack2_Dist())) {				
				Invoke ("Attack2_Pattern", data.atk2_time);		
			} else { 
				Invoke ("NextMovePattern", data.atk2_time);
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
			AttackEffect1 ();
		}
		else
		{
			mPlayer.DamagePlayer (data.atk2_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);
		}	
	}

	void AttackEffect1()
	{
		float fDirX = 0.5f;
		float fDirY = 0.8f;
		float fDirZ = 0.01f;
		float fLateTime = 0.5f;
		float fScalePower = 1.0f;
		float fAniSpeed = 1.0f;

		if (spawnDir == SpawnDir.Left) {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MundoKnife, this, new Vector3(fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MundoKnife, this, new Vector3(-fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		}
	}
}
