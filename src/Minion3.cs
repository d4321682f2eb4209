using UnityEngine;
using DG.Tweening;

/// <summary>
/// Deals direct damage for both attacks, with Attack2 counting the bonus power twice.
/// </summary>
public class Minion3 : Monster {

	public Minion3() {}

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
			// mAddPower is added twice: atk2_power 10 and mAddPower 3 give 16, passed with 2f
			// instead of 1f.
			mPlayer.DamagePlayer (data.atk2_power + mAddPower + mAddPower, spawnDir, 2f, CommonSKill.Damage);
		}
	}
}
