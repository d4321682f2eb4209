using UnityEngine;
using DG.Tweening;

/// <summary>
/// Deals direct damage: Attack1 uses the Damage id with 2f, Attack2 uses BrokenAttack with 1f.
/// </summary>
public class ModeKizer : Monster {

	public ModeKizer() {}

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
			// Attack1 is the one passing 2f here; any other state falls to the BrokenAttack hit
			// below.
			mPlayer.DamagePlayer (data.atk1_power + mAddPower, spawnDir, 2f, CommonSKill.Damage);
		} else {
			mPlayer.DamagePlayer (data.atk2_power + mAddPower, spawnDir, 1f, CommonSKill.BrokenAttack);
		}
	}
}
