/*
 * Spawns a common skill effect when Attack1 starts and deals direct damage on each hit, with 1f
 * for Attack1 and 2f for Attack2.
 */
using UnityEngine;
using DG.Tweening;

public class Nasus : Monster {

	public Nasus() {}

	public override void Awake()
	{
		base.Awake ();
	}

	public override void AniStart()
	{
		// Attack2 spawns no effect at animation start; only its damage and sound run later.
		if (mState == CharacterState.Attack1) {	
			
			AttackEffect1 ();
		}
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
			// Every state other than Attack1 is hit with the Attack2 power and 2f.
			mPlayer.DamagePlayer (data.atk2_power + mAddPower, spawnDir, 2f, CommonSKill.Damage);
		}
	}

	void AttackEffect1()
	{
		float fLateTime = 0.5f;
		float fScale = 1.0f;
		float fAniSpeed = 0.9f;

		if (spawnDir == SpawnDir.Left) {
			// A Left spawn uses +0.4 on X, any other side -0.4.
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack1, transform, new Vector3 (0.4f, 0.7f, -0.01f), fLateTime, fScale, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack1, transform, new Vector3 (-0.4f, 0.7f, -0.01f), fLateTime, fScale, fAniSpeed);
		}
	}
}
