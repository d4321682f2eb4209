/*
 * Deals direct damage: Attack1 uses the Damage id, Attack2 uses BrokenAttack, both with 1f.
 */
using UnityEngine;
using DG.Tweening;

public class Olaff : Monster {

	public Olaff() {}

	public override void Awake()
	{
		base.Awake ();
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
		if (mState == CharacterState.Attack1) {			
			mPlayer.DamagePlayer (data.atk1_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);
		} else {
			// Every state other than Attack1 uses the Attack2 power with the BrokenAttack id.
			mPlayer.DamagePlayer (data.atk2_power + mAddPower, spawnDir, 1f, CommonSKill.BrokenAttack);
		}
	}
}
