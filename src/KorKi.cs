/*
 * Runs this monster's attack loop. Attack1 replays back to back until it has run three times, then
 * waits data.atk1_time before attacking again or moving. Attack2 always rerolls the attack type
 * and waits data.atk2_time. AniEnd sets both animator speeds to zero, so each method that starts a
 * state sets Attack1 back to double speed and Attack2 to normal. Damage plays the state's sound
 * and fires a projectile mirrored by spawn side.
 */
using UnityEngine;
using DG.Tweening;

public class KorKi : Monster {

	/// <summary>
	/// Counts the Attack1 replays since the last pause; AniEnd resets it to 0 once it passes 1.
	/// </summary>
	private float mAttack1Count = 0;
	private float mThrowSpeed = 4.5f;

	public KorKi() {}

	public override void Awake()
	{
		base.Awake ();

		mAttack1Count = 0;
		// Attack1 starts at double speed even before any pattern method has run.
		mAttack1Animator.speed = 2.0f;
	}

	public override void Attack1_Pattern()
	{
		mAttack1Animator.speed = 2.0f;
		mAttack2Animator.speed = 1.0f;
		SetState (CharacterState.Attack1);
	}

	public override void Attack2_Pattern()
	{		
		mAttack1Animator.speed = 2.0f;
		mAttack2Animator.speed = 1.0f;
		SetState (CharacterState.Attack2);
	}

	//캐릭이 죽지 않았음(내가 호출했을 때)
	public override void NextAttackPattern()
	{
		mAttack1Animator.speed = 2.0f;
		mAttack2Animator.speed = 1.0f;
		//공격가능탐색
		StartCoroutine ("AttackDist");
	}

	public override void NextMovePattern()
	{
		mAttack1Animator.speed = 2.0f;
		mAttack2Animator.speed = 1.0f;
		SetState (CharacterState.Move);
		StartCoroutine ("AttackDist");
	}

	public override void AniEnd()
	{
		// Both animators stay stopped until a pattern method sets their speeds again.
		mAttack1Animator.speed = 0.0f;
		mAttack2Animator.speed = 0.0f;

		//4와 5번 패턴의 수정

		//패턴체크
		if ((mState == CharacterState.Attack1 && mAttack1Count > 1) ||	//패턴5는 지키고 
			(mState == CharacterState.Attack2))							//패턴4는 항상 끝나면 다른 패턴작동
		{
			//모든 확률 Reset
			SelectRandomAttackType ();
		}

		//5번 패턴 카운트가 2일 때, 멈춘다
		if (mState == CharacterState.Attack1) {

			// Trace from 0: the ends see 0, then 1 and replay each time; the third end sees 2, so
			// the count resets after three Attack1 runs.
			if (mAttack1Count > 1) {
				//현재 공격범위?
				if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack1_Dist ())) {
					Invoke ("Attack1_Pattern", data.atk1_time);
				} else {
					Invoke ("NextMovePattern", data.atk1_time);
				}

				// Reset after scheduling so that the next Attack1 sequence again runs three times.
				mAttack1Count = 0;

			} else {
				//카운트 증가
				mAttack1Count++;
				//해당 스킬 반복
				Attack1_Pattern ();
			}
		} else if (mState == CharacterState.Attack2) {
			//현재 공격범위?
			if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack2_Dist ())) {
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
		// Every state other than Attack1 fires the Attack2 projectile.
		if (mState == CharacterState.Attack1) {	
			AttackEffect1 ();
		} else {
			AttackEffect2 ();
		}
	}

	void AttackEffect1()
	{
		float fDirX = 0.55f;
		float fDirY = 0.31f;
		float fDirZ = 0.01f;
		float fLateTime = 0.0f;
		float fScalePower = 1.0f;
		float fAniSpeed = 1.0f;

		// A Left spawn uses +0.55 on X, any other side -0.55.
		if (spawnDir == SpawnDir.Left) {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.JinixAttack1, this, new Vector3(fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.JinixAttack1, this, new Vector3(-fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		}
	}

	void AttackEffect2()
	{
		float fDirX = 0.6f;
		float fDirY = 0.6f;
		float fDirZ = 0.01f;
		float fLateTime = 0.0f;
		float fScalePower = 1.0f;
		float fAniSpeed = 1.0f;

		if (spawnDir == SpawnDir.Left) {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.JinixAttack2_1, this, new Vector3(fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.JinixAttack2_1, this, new Vector3(-fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		}
	}
}
