/*
 * Dragon plays its current attack's sound and then shoots a fireball through the skill manager. It
 * fires DragonFireBall2 in Attack1 and DragonFireBall1 in any other state.
 */
using UnityEngine;

public class Dragon : Monster
{
	float mThrowSpeed = 3.5f;

	public override void Awake()
	{
		base.Awake();
	}

	public override void Damage()
	{
		if(mState == CharacterState.Attack1){ attack1Sound.PlaySound();}
		else if(mState == CharacterState.Attack2){ attack2Sound.PlaySound();}
		BagicAttackDamage();
	}

	public override void BagicAttackDamage()
	{
		if(mState == CharacterState.Attack1)
		{
			AttackEffect1();
		}
		else{ AttackEffect2(); }
	}

	void AttackEffect1()
	{
		// Both fireballs start from (0.65, 0.6) for a Left spawn and (-0.65, 0.6) for a Right
		// spawn, at speed 3.5 with a 0.5 lateTime. The two methods differ only in the skill they
		// pass, which is crossed against the attack number.
		float x = 0.65f; 
		float y = 0.60f;
		float z = 0.01f;
		float lateTime = 0.5f;
		float scale = 1;
		float aniSpeed = 1;
		if(spawnDir == SpawnDir.Left)
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.DragonFireBall2, this, new Vector3(x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.DragonFireBall2, this, new Vector3(-x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
	}

	void AttackEffect2()
	{
		float x = 0.65f;
		float y = 0.60f;
		float z = 0.01f;
		float lateTime = 0.5f;
		float scale = 1;
		float aniSpeed = 1;
		if(spawnDir == SpawnDir.Left)
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.DragonFireBall1, this, new Vector3(x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.DragonFireBall1, this, new Vector3(-x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
	}
}
