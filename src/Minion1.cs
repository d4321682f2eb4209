/*
 * Plays a common skill effect when an attack animation starts and deals direct damage to the
 * player on the hit. Each step checks IsDead, so a dead monster neither spawns effects nor deals
 * damage. The hit uses attack power plus mAddPower. The effect offsets are mirrored by spawn side.
 */
using UnityEngine;
using DG.Tweening;

public class Minion1 : Monster {

	public Minion1() {}

	public override void Awake()
	{
		base.Awake ();
	}

	public override void AniStart()
	{
		// States other than Attack1 and Attack2 spawn no effect.
		if (!IsDead()) {
			if (mState == CharacterState.Attack1) {	
				AttackEffect1 ();
			} else if (mState == CharacterState.Attack2) {
				AttackEffect2 ();
			}
		}
	}

	public override void Damage()
	{
		if(mState == CharacterState.Attack1)
		{
			// The sound is played before the IsDead check, so it plays even when the monster is
			// dead.
			attack1Sound.PlaySound ();
		}
		else if(mState == CharacterState.Attack2)
		{
			attack2Sound.PlaySound ();
		}

		if (!IsDead()) {
			BagicAttackDamage ();
		}
	}

	public override void BagicAttackDamage()
	{
		// Checked again here, so a call that does not come through Damage still deals no damage
		// when the monster is dead.
		if (!IsDead()) {

			if (mState == CharacterState.Attack1) {			
				mPlayer.DamagePlayer (data.atk1_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);

			} else {
				mPlayer.DamagePlayer (data.atk2_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);
			}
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
			// For Attack2, a Left spawn gets -0.1 on X, the reverse of AttackEffect1's sign.
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack2, transform, new Vector3 (-0.1f, 0.3f, -0.01f), fLateTime, fScale, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ActiveCommonSKillEffect (CommonSKill.Attack2, transform, new Vector3 (0.1f, 0.3f, -0.01f), fLateTime, fScale, fAniSpeed);
		}

	}
}
