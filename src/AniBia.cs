/*
 * AniBia plays the sound of its current attack and then deals damage. Attack1 hits the player
 * directly. Any other state shoots the AnibiaAttack2 skill through the skill manager, moving along
 * (0, -1, 0) at mThrowSpeed 3.5.
 */
using UnityEngine;

public class AniBia : Monster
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
			mPlayer.DamagePlayer(data.atk1_power + mAddPower, spawnDir, 1.0f, CommonSKill.Damage);
		}
		else{ AttackEffect2(); }
	}

	void AttackEffect2()
	{
		// A Left spawn uses the offset (1, 2); a Right spawn negates x. z is passed as -0.01, and
		// the trailing -1 goes straight to ShootSkill.
		float x = 1.0f;
		float y = 2.0f;
		float z = 0.01f;
		float lateTime = 0.5f;
		float scale = 1;
		float aniSpeed = 1;
		if(spawnDir == SpawnDir.Left)
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.AnibiaAttack2, this, new Vector3(x, y, -z), new Vector3(0, -1, 0), mThrowSpeed, lateTime, scale, aniSpeed, -1);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ShootSkill(CommonSKill.AnibiaAttack2, this, new Vector3(-x, y, -z), new Vector3(0, -1, 0), mThrowSpeed, lateTime, scale, aniSpeed, -1);
		}
	}
}
