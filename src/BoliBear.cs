/*
 * BoliBear plays its current attack's sound, then damages the player directly. It uses atk1_power
 * in Attack1 and atk2_power in any other state, each plus mAddPower.
 */
using UnityEngine;

public class BoliBear : Monster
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
			// Both attacks pass 3.0 to DamagePlayer, where most other melee monsters pass 1.0.
			mPlayer.DamagePlayer(data.atk1_power + mAddPower, spawnDir, 3.0f, CommonSKill.Damage);
		}
		else
		{
			mPlayer.DamagePlayer(data.atk2_power + mAddPower, spawnDir, 3.0f, CommonSKill.Damage);
		}
	}
}
