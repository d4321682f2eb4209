/*
 * Baron is a boss whose HP carries over between respawns through DataManager.bossHP. Each attack
 * drops a damage-over-time skill on the player. The attack runs until Baron has taken more than
 * four hits, the player dies or the stage is clear. Baron then saves its HP and walks backward,
 * and six seconds later it asks playStateManager for a new boss and destroys itself, or it sets
 * bossDead if its HP is gone. Player hits arrive through DamageMonster.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Baron : Monster
{
	public GameObject deadAni;
	public SoundPlay magicAttackSound;
	public SoundPlay deadSound;
	protected Animator mDeadAnimator;
	GameObject mDotSkillobj;
	/// <summary>
	/// mDamageCount counts the hits taken during the current attack. mBackStep multiplies move
	/// speed: 1 to advance, -1 to retreat.
	/// </summary>
	int mDamageCount;
	int mBackStep;

	public override void Awake()
	{
		base.Awake();
		mDeadAnimator = deadAni.GetComponent<Animator>();
		mBackStep = 1;
		// The first spawn of a fight stores its full HP and clears startBoss. Later spawns resume
		// from the stored HP, e.g. bossHP 600 of data.hp 1000 sets the bar to 0.6.
		if(SingletonBase<DataManager>.Instance.startBoss)
		{
			SingletonBase<DataManager>.Instance.bossHP = mCurrentHp;
			SingletonBase<DataManager>.Instance.startBoss = false;
		}
		else
		{
			mCurrentHp = SingletonBase<DataManager>.Instance.bossHP;
			mHpBar.SetHpBarNoaml((float)mCurrentHp / (float)data.hp);
		}
		deadAni.SetActive(false);
	}

	/// <summary>
	/// These three overrides are empty, so Baron deals damage only through DotSkill, not through
	/// AniStart, Damage or AniEnd.
	/// </summary>
	public override void AniStart(){}
	public override void Damage(){}
	public override void AniEnd(){}

	public override void SetLookDirection(bool _dir = false)
	{
		mDir = _dir;
		if(mDir){ spawnDir = SpawnDir.Right; }
		else{ spawnDir = SpawnDir.Left; }
	}

	public override IEnumerator Move()
	{
		while(mState == CharacterState.Move)
		{
			yield return null;
			if(mPlayer.IsDead() || SingletonBase<DataManager>.Instance.playStateManager.IsClear()){ StopAnimation(); break; }
			if(mDir){
				// With mBackStep at -1 the sign flips, so after an attack Baron moves the opposite
				// way at the same mSpeed.
				transform.position = new Vector3(transform.position.x + Time.deltaTime * -mSpeed * mBackStep,
					transform.position.y, transform.position.z);
			}
			else{
				transform.position = new Vector3(transform.position.x + Time.deltaTime * mSpeed * mBackStep,
					transform.position.y, transform.position.z);
			}
		}
	}

	public override IEnumerator Attack1()
	{
		mDamageCount = 0;
		DotSkill(20);
		magicAttackSound.PlaySound();
		while(mState == CharacterState.Attack1)
		{
			yield return null;
			// The count starts at 0 and must exceed 4, so the fifth hit taken ends the attack.
			if(mDamageCount > 4){break;}
			if(mPlayer.IsDead() || SingletonBase<DataManager>.Instance.playStateManager.IsClear()){ StopAnimation(); break; }
		}

		// The dot effect is removed and its ticks stopped before HP is saved, so the next spawn
		// resumes with the HP this one had left.
		Destroy(mDotSkillobj);
		mPlayer.StopDotDamage();
		SingletonBase<DataManager>.Instance.bossHP = mCurrentHp;
		mBackStep = -1;
		SetState(CharacterState.Move);
		// bossHP now equals mCurrentHp. At 0 or less the fight ends instead of a respawn being
		// scheduled.
		if(SingletonBase<DataManager>.Instance.bossHP > 0)
		{ StartCoroutine(SpawnBoss()); }
		else
		{ SingletonBase<DataManager>.Instance.bossDead = true; }
	}

	public override IEnumerator Attack2()
	{
		mDamageCount = 0;
		DotSkill(20);
		magicAttackSound.PlaySound();
		while(mState == CharacterState.Attack2)
		{
			yield return null;
			if(mDamageCount > 4){break;}
			if(mPlayer.IsDead() || SingletonBase<DataManager>.Instance.playStateManager.IsClear()){ StopAnimation(); break; }
		}
		Destroy(mDotSkillobj);
		mPlayer.StopDotDamage();
		SingletonBase<DataManager>.Instance.bossHP = mCurrentHp;
		mBackStep = -1;
		SetState(CharacterState.Move);
		if(SingletonBase<DataManager>.Instance.bossHP > 0)
		{ StartCoroutine(SpawnBoss()); }
		else
		{ SingletonBase<DataManager>.Instance.bossDead = true; }
	}

	IEnumerator SpawnBoss()
	{
		// The 6 s wait lets the backward walk play before the replacement spawns; the
		// replacement's Awake reads bossHP.
		yield return new WaitForSeconds(6.0f);
		SingletonBase<DataManager>.Instance.playStateManager.SpawnBoss();
		Destroy(gameObject);
	}
		
	public override IEnumerator Dead()
	{
		// As in Monster.Dead, a death pays once; it also ends the boss however it fell.
		if(mDeath){ yield break; }
		mDeath = true;
		SingletonBase<DataManager>.Instance.bossDead = true;
		// From here DeadEffect runs at 0.2 s, the BackMove fade starts at 1.5 s and the object is
		// removed at 2.5 s, while the loop below shakes Baron until its state leaves Dead.
		Destroy(gameObject, 2.5f);
		deadSound.PlaySound();
		HideModel();
		deadAni.SetActive(true); 
		Invoke("DeadEffect", 0.2f);
		Invoke("BackMove", 1.5f);
		StopAnimation();
		SingletonBase<DataManager>.Instance.playStateManager.KillMonster(data.exp, data.coin);
		Vector3 _bagicPos = transform.position;
		while(mState == CharacterState.Dead)
		{
			yield return null;
			transform.position = _bagicPos + Random.insideUnitSphere * 0.1f;
			if(mPlayer.IsDead() || SingletonBase<DataManager>.Instance.playStateManager.IsClear()){ StopAnimation(); break; }
		}
		deadAni.SetActive(false);
	}

	void BackMove()
	{
		// The death sprite's alpha fades to 0 over 1 s, easing in slowly, and finishes as the
		// object is destroyed at 2.5 s.
		deadAni.GetComponent<SpriteRenderer>().DOFade(0.0f, 1).SetEase(Ease.InQuint);
	}

	public override void DamageEffect()
	{
		GameObject effect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.Damage));
		if(spawnDir == SpawnDir.Left){ effect.transform.position = new Vector3(transform.position.x + 0.2f , transform.position.y -0.4f, transform.position.z - 0.01f); }
		else{ effect.transform.position = new Vector3(transform.position.x - 0.2f , transform.position.y - 0.4f, transform.position.z - 0.01f); }
	}

	public override void DeadEffect()
	{
		GameObject effect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.Death));
		if(spawnDir == SpawnDir.Left){ effect.transform.position = new Vector3(transform.position.x + 0.09f , transform.position.y -0.42f, transform.position.z - 0.01f); }
		else{ effect.transform.position = new Vector3(transform.position.x - 0.09f , transform.position.y -0.42f, transform.position.z - 0.01f); }
		effect.transform.SetParent(transform);
	}

	/// <summary>
	/// Jitters within a 0.05 radius for _time seconds, then restores the exact starting position.
	/// </summary>
	IEnumerator Wave(float _time)
	{
		Vector3 _bagicPos = transform.position;
		float _addtime = 0;
		while(_addtime < _time)
		{
			yield return null;
			_addtime += Time.deltaTime;
			transform.position = _bagicPos + Random.insideUnitSphere * 0.05f;
		}
		transform.position = _bagicPos;
	}

	public override void DamageMonster(int _damage, OhGongSKill _OhGongSKill)
	{
		DamageEffect();
		StartCoroutine(Wave(0.1f));
		mDamageCount++;
		int _addDamage = 0;
		// While mPlayer.GetStoneSkin() is true, each of the seven listed skills adds 50, e.g. a
		// 120 BagicAttack deals 170.
		if(mPlayer.GetStoneSkin())
		{
			switch(_OhGongSKill)
			{
			case OhGongSKill.BrokenAttack:_addDamage = 50; break;
			case OhGongSKill.Cloud:_addDamage = 50; break;
			case OhGongSKill.CopyLeft:_addDamage = 50; break;
			case OhGongSKill.CopyRight:_addDamage = 50; break;
			case OhGongSKill.SwingArrow:_addDamage = 50; break;
			case OhGongSKill.BagicAttack:_addDamage = 50; break;
			case OhGongSKill.CirticalAttack:_addDamage = 50; break;
			}
		}
			
		switch(_OhGongSKill)
		{
		default:
			mCurrentHp -= _damage + _addDamage;
			HpBarAndDamageFont(_damage + _addDamage, 10, true);
			break;
		// Fever skills ignore _damage and the bonus and take a fixed share of max HP. With data.hp
		// 1000, FeverFire removes 300, FeverLighting 200 and FeverSword 100.
		case OhGongSKill.FeverFire: 
			mCurrentHp -= (int)(data.hp * 0.3f);
			HpBarAndDamageFont((int)(data.hp * 0.3f), 10, true);
			break;
		case OhGongSKill.FeverLighting:
			mCurrentHp -= (int)(data.hp * 0.2f);
			HpBarAndDamageFont((int)(data.hp * 0.2f), 10, true);
			break;
		case OhGongSKill.FeverSword:
			mCurrentHp -= (int)(data.hp * 0.1f);
			HpBarAndDamageFont((int)(data.hp * 0.1f), 10, true);
			break;
		}

		if(mCurrentHp <= 0 && mState != CharacterState.Dead){SetState(CharacterState.Dead);}
		if(_OhGongSKill == OhGongSKill.BagicAttack || _OhGongSKill == OhGongSKill.CirticalAttack)
		{
			// Only basic and critical attacks fill the fever gauge, 0.005 per hit.
			SingletonBase<DataManager>.Instance.feverManager.AddGuage(0.005f);
		}
	}

	public override void HpBarAndDamageFont(int _damage, int _addFontSize = 0, bool _bold = false)
	{
		// Without an HP bar neither the damage number nor the bar update happens. The billboard is
		// placed 1.05 in front of the bar in z.
		if(mHpBar)
		{
			GameObject _damageBillBoard = Instantiate(SingletonBase<DataManager>.Instance.playStateManager.damageBillBoard);
			_damageBillBoard.transform.position = new Vector3(mHpBar.transform.position.x, 
				mHpBar.transform.position.y, mHpBar.transform.position.z - 1.05f);
			_damageBillBoard.GetComponent<DamageBillBoard>().Shoot(_damage, _addFontSize, _bold);
			mHpBar.SetHpBarNoaml((float)mCurrentHp / (float)data.hp);
		}
	}

	public virtual void DotSkill(float _destroyTime)
	{
		mDotSkillobj = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.BaronSkill));
		// The effect is placed 0.83 above the player's position at cast time and destroyed after
		// _destroyTime, which both attacks pass as 20 s.
		Vector3 _pos = mPlayer.transform.position;
		mDotSkillobj.transform.position = new Vector3(_pos.x, _pos.y + 0.83f, _pos.z + 0.05f);
		Destroy(mDotSkillobj, _destroyTime);
		// Damage per tick grows with mAddPower; at most 40 ticks, one every 0.5 s.
		mPlayer.DotDamage(18 + mAddPower, 40, 0.5f);
	}
}
