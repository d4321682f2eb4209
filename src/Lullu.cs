/*
 * Fires a magic-ball projectile for both attacks. Damage plays the current state's sound, then
 * BagicAttackDamage picks the effect. Both effects differ only in the scale argument, 1.0 for
 * Attack1 and 1.5 for Attack2. The X offset is mirrored by spawn side.
 */
using UnityEngine;
using DG.Tweening;

public class Lullu : Monster {

	/// <summary>
	/// Passed as the speed argument of both ShootSkill calls.
	/// </summary>
	private float mThrowSpeed = 4.0f;

	public Lullu() {}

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
		// Every state other than Attack1 takes the larger-scale shot.
		if (mState == CharacterState.Attack1) {	
			AttackEffect1 ();
		} else {
			AttackEffect2 ();
		}
	}

	void AttackEffect1()
	{
		float fDirX = 0.2f;
		float fDirY = 0.3f;
		float fDirZ = 0.01f;
		float fLateTime = 0.0f;
		float fScalePower = 1.0f;
		float fAniSpeed = 1.0f;

		// A Left spawn uses +0.2 on X, any other side -0.2.
		if (spawnDir == SpawnDir.Left) {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.LuluMagicBall, this, new Vector3(fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.LuluMagicBall, this, new Vector3(-fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		}
	}

	void AttackEffect2()
	{
		float fDirX = 0.2f;
		float fDirY = 0.3f;
		float fDirZ = 0.01f;
		float fLateTime = 0.0f;
		float fScalePower = 1.5f;
		float fAniSpeed = 1.0f;

		if (spawnDir == SpawnDir.Left) {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.LuluMagicBall, this, new Vector3(fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.LuluMagicBall, this, new Vector3(-fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		}
	}
}
