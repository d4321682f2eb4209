/*
 * Gallio plays its current attack's sound, then damages the player directly with atk1_power or
 * atk2_power plus mAddPower. It passes CommonSKill.Damage in Attack1 and GalioAttack2 in any other
 * state.
 */
using UnityEngine;

public class Gallio : Monster
{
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
		else
		{
			mPlayer.DamagePlayer(data.atk2_power + mAddPower, spawnDir, 1.0f, CommonSKill.GalioAttack2);
		}
	}

	/// <summary>
	/// Attaches the common Attack1 effect to this transform at (0.1, 0.4) for a Left spawn, with x
	/// negated for Right, using a 0.5 lateTime and 0.9 animation speed.
	/// </summary>
	void AttackEffect1()
	{
		float lateTime = 0.5f; 
		float scale = 1.0f;
		float aniSpeed = 0.9f;
		if(spawnDir == SpawnDir.Left)
		{
			SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.Attack1, transform, new Vector3(0.1f, 0.4f, -0.01f), lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.Attack1, transform, new Vector3(-0.1f, 0.4f, -0.01f), lateTime, scale, aniSpeed);
		}
	}

	void AttackEffect2()
	{
		float lateTime = 0.5f; 
		float scale = 1.0f;
		float aniSpeed = 0.9f;
		if(spawnDir == SpawnDir.Left)
		{
			// The sign here is the reverse of AttackEffect1: a Left spawn gets x -0.1 and a Right
			// spawn gets 0.1.
			SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.Attack2, transform, new Vector3(-0.1f, 0.3f, -0.01f), lateTime, scale, aniSpeed);
		}
		else
		{
			SingletonBase<DataManager>.Instance.skillManager.ActiveCommonSKillEffect(CommonSKill.Attack2, transform, new Vector3(0.1f, 0.3f, -0.01f), lateTime, scale, aniSpeed);
		}
	}
}
