/*
 * Drives a monster whose Attack2 animation plays at triple speed and whose attack type is rerolled
 * after every animation. AniEnd stops both animators, rerolls, then schedules the next attack or a
 * move after the state's delay. Every pattern method sets Attack1 to speed 1 and Attack2 to speed
 * 3 again. Attack2's sound and swing effect fire when the animation starts, and both attacks deal
 * direct damage.
 */
using UnityEngine;
using DG.Tweening;

public class Katarina : Monster {

	public Katarina() {}


	public override void Awake()
	{
		base.Awake ();

		// Awake sets only Attack2's speed; Attack1 keeps its default until a pattern method runs.
		mAttack2Animator.speed = 3.0f;
	}

	public override void AniEnd()
	{
		mAttack1Animator.speed = 0.0f;
		mAttack2Animator.speed = 0.0f;

		// This runs on every animation end, so the state checked below is whatever it is after the
		// reroll.
		SelectRandomAttackType ();

		//공격 실행
		if (mState == CharacterState.Attack1) {
			//현재 공격범위?
			if (DistPointToPoint (transform.position, mPlayer.transform.position, GetAttack1_Dist ())) {
				// For example, if atk1_time is 1.5, Attack1 starts again 1.5 seconds after this
				// animation ended.
				Invoke ("Attack1_Pattern", data.atk1_time);
			} else {
				Invoke ("NextMovePattern", data.atk1_time);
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

	public override void Attack1_Pattern()
	{
		mAttack1Animator.speed = 1.0f;
		mAttack2Animator.speed = 3.0f;
		SetState (CharacterState.Attack1);
	}

	public override void Attack2_Pattern()
	{	
		mAttack1Animator.speed = 1.0f;
		mAttack2Animator.speed = 3.0f;
		SetState (CharacterState.Attack2);
	}

	//캐릭이 죽지 않았음(내가 호출했을 때)
	public override void NextAttackPattern()
	{
		mAttack1Animator.speed = 1.0f;
		mAttack2Animator.speed = 3.0f;
		//공격가능탐색
		StartCoroutine ("AttackDist");
	}

	public override void NextMovePattern()
	{
		mAttack1Animator.speed = 1.0f;
		mAttack2Animator.speed = 3.0f;
		SetState (CharacterState.Move);
		StartCoroutine ("AttackDist");
	}

	public override void AniStart()
	{
		// Attack2 gets its sound here at animation start, which is why Damage plays only the
		// Attack1 sound.
		if (mState == CharacterState.Attack2) {			
			attack2Sound.PlaySound ();
			AttackEffect2 ();
		}


	}

	public override void Damage()
	{
		if(mState == CharacterState.Attack1)
		{
			attack1Sound.PlaySound ();
		}

		BagicAttackDamage ();
	}

	public override void BagicAttackDamage()
	{
		if (mState == CharacterState.Attack1) {			
			mPlayer.DamagePlayer (data.atk1_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);
		} else {
			mPlayer.DamagePlayer (data.atk2_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);
		}
	}

	void AttackEffect1()
	{
		float fLateTime = 0.5f;
		float fScale = 1.0f;
		float fAniSpeed = 0.9f;

		if (spawnDir == SpawnDir.Left) {
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack2, transform, new Vector3 (0.1f, 0.5f, -0.01f), fLateTime, fScale, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack2, transform, new Vector3 (-0.1f, 0.5f, -0.01f), fLateTime, fScale, fAniSpeed);
		}

	}

	void AttackEffect2()
	{
		float fLateTime = 0.0f;
		float fScale = 1.0f;
		float fAniSpeed = 0.9f;
		float fDestroyTime = 2.0f;

		// The offset has no X part, so both spawn sides use it unchanged; a destroy time of 2 is
		// the extra argument.
		DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.SwingAttack, transform, new Vector3 (0, 0.7f, -0.01f), fLateTime, fScale, fAniSpeed, fDestroyTime);
	}
}
