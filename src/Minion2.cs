/*
 * Fires magic-ball projectiles: one for Attack1, a spread of three for Attack2. Damage and
 * BagicAttackDamage both do nothing once IsDead is true, so a dead monster plays no sound and
 * fires nothing. Offsets on X are negated when the spawn side is not Left.
 */
using UnityEngine;
using DG.Tweening;

public class Minion2 : Monster {

	/// <summary>
	/// Passed as the speed argument of every ShootSkill call here, including all three Attack2
	/// shots.
	/// </summary>
	private float mThrowSpeed = 2.5f;

	public Minion2() {}

	public override void Awake()
	{
		base.Awake ();
	}

	public override void Damage()
	{
		if(!IsDead())
		{
			if (mState == CharacterState.Attack1) {
				attack1Sound.PlaySound ();
			} else if (mState == CharacterState.Attack2) {
				attack2Sound.PlaySound ();
			}

			BagicAttackDamage ();
		}
	}

	public override void BagicAttackDamage()
	{
		if(!IsDead())
		{
			if (mState == CharacterState.Attack1) {			
				AttackEffect1 ();

			} else {
				// Every state other than Attack1, while alive, fires the three-ball spread.
				AttackEffect2 ();
			}
		}
	}

	void AttackEffect1()
	{
		float fDirX = 0.2f;
		float fDirY = 0.4f;
		float fDirZ = 0.01f;
		float fLateTime = 0.5f;
		float fScalePower = 1.0f;
		float fAniSpeed = 1.0f;

		if (spawnDir == SpawnDir.Left) {			
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MagicBall, this, new Vector3(fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		} else {
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MagicBall, this, new Vector3(-fDirX, fDirY, -fDirZ), mThrowSpeed, fLateTime, fScalePower, fAniSpeed);
		}
	}

	void AttackEffect2()
	{
		//정면
		if (spawnDir == SpawnDir.Left) {			
			// The three balls leave from heights 0.25, 0.4 and 0.55 at X 0.2, 0.3 and 0.1; each
			// shot passes 0.5, 0.5 and 1.0 for the last three arguments.
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MagicBall, this, new Vector3(0.2f, 0.25f, -0.01f), mThrowSpeed, 0.5f, 0.5f, 1.0f);
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MagicBall, this, new Vector3(0.3f, 0.4f, -0.01f), mThrowSpeed, 0.5f, 0.5f, 1.0f);
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MagicBall, this, new Vector3(0.1f, 0.55f, -0.01f), mThrowSpeed, 0.5f, 0.5f, 1.0f);
		} else {
			// The same three offsets are used with X negated.
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MagicBall, this, new Vector3(-0.2f, 0.25f, -0.01f), mThrowSpeed, 0.5f, 0.5f, 1.0f);
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MagicBall, this, new Vector3(-0.3f, 0.4f, -0.01f), mThrowSpeed, 0.5f, 0.5f, 1.0f);
			DataManager.Instance.skillManager.ShootSkill (CommonSKill.MagicBall, this, new Vector3(-0.1f, 0.55f, -0.01f), mThrowSpeed, 0.5f, 0.5f, 1.0f);
		}
	}
}
