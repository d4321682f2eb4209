/*
 * Garen alternates a single Attack1 strike with an Attack2 spin that AniEnd replays several times
 * in a row, counting the replays in mAttack2Count. After Attack1, or once a spin chain finishes,
 * it picks a random attack type. Then, after the attack's wait time, it repeats the attack if the
 * player is still in range, or returns to Move. The Attack2 animator runs at 3 in every pattern.
 */
using UnityEngine;

public class Garen : Monster
{
	/// <summary>
	/// Starts at -1, so the first spin chain takes one more AniEnd than later chains, which start
	/// from 0.
	/// </summary>
	float mAttack2Count;
	public override void Awake()
	{
		base.Awake();
		mAttack2Animator.speed = 3;
		mAttack2Count = -1;
	}

	public override void AniEnd()
	{
		mAttack1Animator.speed = 0; mAttack2Animator.speed = 0; 
		if(mState == CharacterState.Attack1 || (mState == CharacterState.Attack2 && mAttack2Count > 2))
		{SelectRandomAttackType();}

		if(mState == CharacterState.Attack1)
		{
			if( DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack1_Dist()) )
			{ Invoke("Attack1_Pattern", data.atk1_time); }
			else{ Invoke("NextMovePattern", data.atk1_time); }
		}
		else if(mState == CharacterState.Attack2)
		{
			// Trace from 0: each AniEnd raises the counter 0→1→2→3 and replays Attack2 at once.
			// The fourth AniEnd sees 3 > 2, schedules the next pattern and resets the counter to
			// 0.
			if(mAttack2Count > 2)
			{
				if( DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack2_Dist()) )
				{ Invoke("Attack2_Pattern", data.atk2_time); }
				else{ Invoke("NextMovePattern", data.atk2_time); }
				mAttack2Count = 0;
			}
			else{ mAttack2Count++; Attack2_Pattern();}
		}
	}

	public override void Attack1_Pattern()
	{
		mAttack1Animator.speed = 1; mAttack2Animator.speed = 3;
		SetState(CharacterState.Attack1);
	}
	public override void Attack2_Pattern()
	{ 
		mAttack1Animator.speed = 1; mAttack2Animator.speed = 3;
		SetState(CharacterState.Attack2);
	}
	public override void NextAttackPattern() 
	{
		mAttack1Animator.speed = 1; mAttack2Animator.speed = 3;
		StartCoroutine("AttackDist"); 
	}
	public override void NextMovePattern()
	{
		mAttack1Animator.speed = 1; mAttack2Animator.speed = 3;
		SetState(CharacterState.Move); 
		StartCoroutine("AttackDist");
	}

	public override void AniStart()
	{
		if(IsDead() == false){ 
			if(mState == CharacterState.Attack1)
			{
				AttackEffect1();
			}
			else if(mState == CharacterState.Attack2 && mAttack2Count == 0)
			{ 
				attack2Sound.PlaySound();
				AttackEffect2();
			}
		}
	}

	public override void Damage()
	{
		// The IsDead checks keep the sound and the damage from firing once Garen is dead.
		if(IsDead() == false){
			if(mState == CharacterState.Attack1){ attack1Sound.PlaySound();}
			BagicAttackDamage();
		}
	}

	public override void BagicAttackDamage()
	{
		if(IsDead() == false){
			if(mState == CharacterState.Attack1)
			{
				mPlayer.DamagePlayer(data.atk1_power + mAddPower, spawnDir, 1.0f, CommonSKill.Damage);
			}
			else
			{
				mPlayer.DamagePlayer(data.atk2_power + mAddPower, spawnDir, 1.0f, CommonSKill.Damage);
			}
		}
	}

	void AttackEffect1()
	{
		float lateTime = 0.5f; 
		float scale = 1.0f;
		float aniSpeed = 0.9f;
		if(spawnDir == SpawnDir.Left)
		{
			SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.Attack2, transform, new Vector3(0.1f, 0.5f, -0.01f), lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.Attack2, transform, new Vector3(-0.1f, 0.5f, -0.01f), lateTime, scale, aniSpeed);
		}
	}

	void AttackEffect2()
	{
		float lateTime = 0; 
		float scale = 1.0f;
		float aniSpeed = 0.9f;
		float _time = 2;
		SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.SwingAttack, transform,
			new Vector3(0, 0.7f, -0.01f), lateTime, scale, aniSpeed, _time);
	}
}
