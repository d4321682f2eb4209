/*
 * Canen plays its current attack's sound and then fires projectiles through the skill manager. It
 * fires one CanenAttack1 shot in Attack1 and two CanenAttack2 shots in any other state, each
 * offset mirrored in x by spawnDir.
 */
using UnityEngine;

public class Canen : Monster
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
		// The offset is (0.5, 0.42) for a Left spawn and (-0.5, 0.42) for a Right spawn.
		float x = 0.5f; 
		float y = 0.42f;
		float z = 0.01f;
		float lateTime = 0.1f;
		float scale = 1;
		float aniSpeed = 1;
		if(spawnDir == SpawnDir.Left)
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.CanenAttack1, this, new Vector3(x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.CanenAttack1, this, new Vector3(-x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
	}

	void AttackEffect2()
	{
		float lateTime = 0.1f;
		float scale = 1;
		float aniSpeed = 1;
		if(spawnDir == SpawnDir.Left)
		{
			// The two shots leave from different offsets: (0.7, 0.55) and (1.0, 0.4) for Left,
			// with x negated for Right. They share speed 3.5 and a 0.1 lateTime, so they fly out
			// as a pair.
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.CanenAttack2, this, new Vector3(0.7f, 0.55f, -0.01f), mThrowSpeed, lateTime, scale, aniSpeed);
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.CanenAttack2, this, new Vector3(1.0f, 0.4f, -0.01f), mThrowSpeed, lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.CanenAttack2, this, new Vector3(-0.7f, 0.55f, -0.01f), mThrowSpeed, lateTime, scale, aniSpeed);
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.CanenAttack2, this, new Vector3(-1.0f, 0.4f, -0.01f), mThrowSpeed, lateTime, scale, aniSpeed);
		}
	}
}
