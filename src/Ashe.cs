/*
 * Ashe is a ranged monster that attacks on AniStart, when the attack animation begins. It plays
 * the current attack's sound, then shoots Arrow in Attack1, or Arrow2 in any other state, through
 * the skill manager at mThrowSpeed 3.5.
 */
using UnityEngine;

public class Ashe : Monster
{
	float mThrowSpeed = 3.5f;

	public override void Awake()
	{
		base.Awake();
	}

	public override void AniStart()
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
		// Both arrows use the offset (-0.1, 0.7) for a Left spawn. A Right spawn negates x to 0.1.
		// z is passed as -0.01, with a 0.1 lateTime, so the two methods differ only in the skill
		// they fire.
		float x = -0.1f; 
		float y = 0.7f;
		float z = 0.01f;
		float lateTime = 0.1f;
		float scale = 1;
		float aniSpeed = 1;
		if(spawnDir == SpawnDir.Left)
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.Arrow, this, new Vector3(x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.Arrow, this, new Vector3(-x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
	}

	void AttackEffect2()
	{
		float x = -0.1f;
		float y = 0.7f;
		float z = 0.01f;
		float lateTime = 0.1f;
		float scale = 1;
		float aniSpeed = 1;
		if(spawnDir == SpawnDir.Left)
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.Arrow2, this, new Vector3(x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.Arrow2, this, new Vector3(-x, y, -z), mThrowSpeed, lateTime, scale, aniSpeed);
		}
	}
}
