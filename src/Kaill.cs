/*
 * Deals direct melee damage to the player for this monster's two attacks. Damage plays the current
 * state's sound and then hands off to BagicAttackDamage. The hit uses the attack's power plus
 * mAddPower and passes the attack's own skill id. Two effect helpers place common skill effects
 * beside the monster, mirrored by spawn side.
 */
using UnityEngine;
using DG.Tweening;

public class Kaill : Monster {

	public Kaill() {}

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
			// Worked number: with atk1_power 10 and mAddPower 2, the player takes 12 tagged
			// CommonSKill.Damage.
			mPlayer.DamagePlayer (data.atk1_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);

		} else {
			// Every state other than Attack1 lands here, using the Attack2 power and the
			// KaillAttack2 id.
			mPlayer.DamagePlayer (data.atk2_power + mAddPower, spawnDir, 1f, CommonSKill.KaillAttack2);
		}
	}

	void AttackEffect1()
	{
		float fLateTime = 0.5f;
		float fScale = 1.0f;
		float fAniSpeed = 0.9f;

		if (spawnDir == SpawnDir.Left) {
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack1, transform, new Vector3 (0.1f, 0.4f, -0.01f), fLateTime, fScale, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack1, transform, new Vector3 (-0.1f, 0.4f, -0.01f), fLateTime, fScale, fAniSpeed);
		}

	}

	void AttackEffect2()
	{
		float fLateTime = 0.5f;
		float fScale = 1.0f;
		float fAniSpeed = 0.9f;

		if (spawnDir == SpawnDir.Left) {
			// Here a Left spawn gets -0.1 on X and the other side +0.1, the reverse of the signs
			// in AttackEffect1.
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack2, transform, new Vector3 (-0.1f, 0.3f, -0.01f), fLateTime, fScale, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack2, transform, new Vector3 (0.1f, 0.3f, -0.01f), fLateTime, fScale, fAniSpeed);
		}

	}
}
