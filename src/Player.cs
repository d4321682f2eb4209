/*
 * Drives a Unity player character. It keeps the character's state, hit points and timed buff
 * flags, shows one animation object for each state and facing, and spawns skill effects. Awake
 * loads the player's stats from DataManager, adds upgrade and item bonuses, caches the animators,
 * builds the pooled skill-5 arrows and then shows the idle animation. Every state change goes
 * through SetState, which swaps the active animation object, and each state coroutine just waits
 * until mState changes. Damage and AniEnd act on the current state to play sounds, hit monsters on
 * the facing side or return to idle, while the DamagePlayer methods lower currentHp through armor
 * and switch to Dead at zero or below. Timed buffs and the skill-5 arrow volley are started and
 * cleared with Invoke by method name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : FSMBase
{
    /// <summary>
    /// Each animation comes as an L/R pair: SelectAni activates the R object when mDir is true and
    /// the L object otherwise, and only one object is active at a time.
    /// </summary>
    public GameObject attack1LAni;
    public GameObject attack1RAni;

    public GameObject attack2LAni;
    public GameObject attack2RAni;

    public GameObject attack3LAni;
    public GameObject attack3RAni;

    public GameObject skill2LAni;
    public GameObject skill2RAni;

    public GameObject skill3LAni;
    public GameObject skill3RAni;

    public GameObject skill4LAni;
    public GameObject skill4RAni;

    public GameObject skill5LAni;
    public GameObject skill5RAni;

    public GameObject idleLAni;
    public GameObject idleRAni;

    public GameObject deadLAni;
    public GameObject deadRAni;

    /// <summary>
    /// For attacks only the left-facing animators are cached, and their clip lengths set the attack
    /// durations for both facings; the skill, idle and dead pairs get their playback speeds set in
    /// InitPlayer.
    /// </summary>
    Animator attack1LAnimator;
    Animator attack2LAnimator;
    Animator attack3LAnimator;
    Animator skill2LAnimator;
    Animator skill2RAnimator;
    Animator skill3LAnimator;
    Animator skill3RAnimator;
    Animator skill4LAnimator;
    Animator skill4RAnimator;
    Animator skill5LAnimator;
    Animator skill5RAnimator;
    Animator idleLAnimator;
    Animator idleRAnimator;
    Animator deadLAnimator;
    Animator deadRAnimator;

    /// <summary>
    /// Attack durations in seconds, filled in InitPlayer and returned by AttackSpeed for the
    /// current animation.
    /// </summary>
    float mAttack1Time = 0;
    float mAttack2Time = 0;
    float mAttack3Time = 0;

    /// <summary>
    /// Loaded in InitPlayer, where armor, hp, powers, cooldowns and the skill 1 and 4 durations are
    /// raised by upgrades and items before play.
    /// </summary>
    public PlayerData.Attribute data;

    public GameObject lSpawnList; // 왼쪽 스폰포인트 리스트
    public GameObject rSpawnList;  // 오른쪽 스폰포인트 리스트

    /// <summary>
    /// Starts at the boosted data.hp. Heal caps it at data.hp, and the damage methods may push it
    /// to zero or below.
    /// </summary>
    public int currentHp;   //현재 체력

    /// <summary>
    /// The skill 2 to 4 durations are read from animator clip lengths in InitPlayer; skiil5Time is
    /// fixed at 3 seconds and is how long Skill5 lasts before SetIdle.
    /// </summary>
    public float skiil2Time;
    public float skiil3Time;
    public float skiil4Time;
    public float skiil5Time;

    /// <summary>
    /// Hit ranges passed to DistPointToPoint in BagicAttackDamage: 1.54 for Attack3 and 2.1 for
    /// every other state.
    /// </summary>
    float mAttackDist = 2.1f;
    float mAttack3Dist = 1.54f;

    public SoundPlay attack3Sound;
    public SoundPlay skill1Sound;
    public SoundPlay skill2Sound;
    public SoundPlay skill3Sound;
    public SoundPlay skill4Sound;
    public SoundPlay skill5Sound;

    /// <summary>
    /// Six pooled arrows per side, made once in InitPlayer and reused by every Skill5; the InitPos
    /// lists hold their spawn positions at the same indexes.
    /// </summary>
    List<GameObject> mSkill5LeftArrow;
    List<GameObject> mSkill5RightArrow;
    List<Vector3> mSkill5LeftArrowInitPos;
    List<Vector3> mSkill5RightArrowInitPos;
    /// <summary>
    /// mShootCount is the index of the next arrow pair; mShootAble keeps every arrow-moving
    /// coroutine running until StopSkill5Arrow clears it.
    /// </summary>
    int mShootCount;
    bool mShootAble;

    /// <summary>
    /// Buff flags set by Deffend, Shield and Skill1 and cleared later through Invoke. mDeffend and
    /// mInvincibility block hp loss in DamagePlayer, mStoneSkin lowers it, and mDotDamage lets
    /// DotDamagePlayer keep ticking.
    /// </summary>
    bool mDeffend;
    bool mInvincibility;
    bool mStoneSkin;
    bool mDotDamage;

    public override void Awake()
    {
        // base.Awake runs first. InitPlayer then sets Idle and hides every animation object, so
        // that SelectAni can show the idle one.
        base.Awake();
        InitPlayer();
        SelectAni();
    }

    public void SetState(CharacterState newState)
    {
        // Every state change should go through here so that the shown animation object follows the
        // state.
        mState = newState;
        SelectAni();
    }

    public virtual IEnumerator Attack1()
    {
        // Ends on the first frame after mState leaves Attack1; Attack2, Attack3 and Skill2 wait
        // the same way.
        while (mState == CharacterState.Attack1)
        {
            yield return null;
        }
    }

    public virtual IEnumerator Attack2()
    {
        while (mState == CharacterState.Attack2)
        {
            yield return null;
        }
    }

    public virtual IEnumerator Attack3()
    {
        while (mState == CharacterState.Attack3)
        {
            yield return null;
        }
    }

    public virtual IEnumerator Dead()
    {
        // The stage-fail sound plays once on entry, and then the coroutine waits like the other
        // state coroutines.
        SingletonBase<DataManager>.Instance.playStateManager.StageFail.PlaySound();
        while (mState == CharacterState.Dead)
        {
            yield return null;
        }
    }

    public void Deffend()
    {
        // Interrupts into Idle first. The guard lasts one second, and during that time
        // DamagePlayer removes no hp.
        SetIdle();
        float skillTime = 1f;
        SetDeffend();
        ShieldEffect(skillTime);
        // Invoke calls by method name, so renaming SetUnDeffend would leave the flag set.
        Invoke("SetUnDeffend", skillTime);
    }

    public void Skill1()
    {
        skill1Sound.PlaySound();
        // skill1_time includes the updateTime bonus from InitPlayer, and both the stone skin and
        // its effect last that long.
        float skillTime = data.skill1_time;
        SetStoneSkin();
        StoneSkinEffect(skillTime);
        Invoke("SetUnStoneSkin", skillTime);
    }

    public virtual IEnumerator Skill2()
    {
        while (mState == CharacterState.Skill2)
        {
            yield return null;
        }
    }

    public virtual IEnumerator Skill3()
    {
        skill3Sound.PlaySound();

        // mDir true means facing right, so the right copy effect is placed; the returned object is
        // not kept.
        if (mDir)
        {
            CopyRightEffect();
        }
        else
        {
            CopyLeftEffect();
        }

        while (mState == CharacterState.Skill3)
        {
            yield return null;
        }
    }

    public virtual IEnumerator Skill4()
    {

        // The clouds and the sound start once when the coroutine begins, and then it waits for the
        // state to change.
        CloudEffect();
        skill4Sound.PlaySound();
        while (mState == CharacterState.Skill4)
        {
            yield return null;
        }
    }

    public virtual IEnumerator Skill5()
    {
        // Returns any arrows moved by a previous cast to their spawn points before firing again.
        ResetArrowPos();
        skill5Sound.PlaySound();

        // Idle comes after skiil5Time, which is 3 seconds, and that ends the wait below.
        Invoke("SetIdle", skiil5Time);
        StartSkill5Arrow();

        // Twelve shots 0.25 s apart, from 0 to 2.75 s. With six pairs the index cycles twice and
        // ends back at 0 for the next cast. On the second pass, a pair still flying is only moved
        // back to its spawn point.
        for(int i =0; i < 12; i ++)
        {
            Invoke("ShootSkill5Arrow", i*0.25f);
        }

        SwingAttackEffect(skiil5Time);
        while (mState == CharacterState.Skill5)
        {
            yield return null;
        }

        // Arrows keep moving for 3 seconds after the state leaves Skill5, and then StopSkill5Arrow
        // ends every mover at once.
        Invoke("StopSkill5Arrow", 3f);
    }

    IEnumerator ShootSkill5Arrow(GameObject _arrow, bool _dir)
    {
        // 4 units per second along x, scaled by frame time, so an arrow moves 4 units in one
        // second.
        float speed = 4f;
        _arrow.SetActive(true);
        while(mShootAble)
        {
            // Yields before each move, so the arrow is drawn once at its spawn point; mShootAble
            // is tested before each yield.
            yield return null;
            // True moves the arrow right (+x) and false moves it left.
            if (_dir)
                _arrow.transform.position = new Vector3(_arrow.transform.position.x + speed * Time.deltaTime, _arrow.transform.position.y, _arrow.transform.position.z);
            else
                _arrow.transform.position = new Vector3(_arrow.transform.position.x - speed * Time.deltaTime, _arrow.transform.position.y, _arrow.transform.position.z);
        }

        // Hidden when shooting stops, so activeSelf is false again and ShootSkill5Arrow starts a
        // new mover on the next cast.
        _arrow.SetActive(false);
    }

    public void Heal()
    {
        // 최대체력에서 50% 회복
        if ((currentHp + (int)(data.hp * 0.5f)) > data.hp)
        {
            // Example with data.hp 100: at currentHp 70, 70 + 50 = 120 exceeds 100, so hp becomes
            // 100; at 30 it becomes 80. Half of an odd maximum is truncated, so 101 gives 50.
            currentHp = data.hp;
        }
        else
            currentHp += (int)(data.hp * 0.5f);

        // Refreshes the hp gauge after the change.
        SingletonBase<DataManager>.Instance.playStateManager.SetHpGuage();
        HealEffect();
    }

    public void Shield()
    {
        // Ten seconds of invincibility; unlike Deffend, this does not change the state.
        float skillTime = 10f;
        SetInvincibility();
        ShieldEffect(skillTime);
        Invoke("SetUnInvincibility", skillTime);       
    }

    public bool IsDeffend()
    {
        return mDeffend;
    }

    void SetInvincibility()
    {
        mInvincibility = true;
    }

    void SetUnInvincibility()
    {
        mInvincibility = false;
    }

    void SetDeffend()
    {
        mDeffend = true;
    }

    void SetUnDeffend()
    {
        mDeffend = false;
    }

    void SetStoneSkin()
    {
        mStoneSkin = true;
    }
    void SetUnStoneSkin()
    {
        mStoneSkin = false;
    }

    public void AniStart()
    {
    }

    public void Damage()
    {
        // Picks the hit sound by state. attack1Sound and attack2Sound are inherited, and states
        // not listed play no sound here.
        switch (mState)
        {
            case CharacterState.Attack1:
                attack1Sound.PlaySound();
                break;
            case CharacterState.Attack2:
                attack2Sound.PlaySound();
                break;
            case CharacterState.Attack3:
                attack3Sound.PlaySound();
                break;
            case CharacterState.Skill2:
                skill2Sound.PlaySound();
                break;
        }

        // Attack3 adds the critical effect before dealing damage. Skill2 runs BrokenAttack by
        // name, which only places effects, and skips BagicAttackDamage. Every other state goes to
        // BagicAttackDamage.
        if (mState == CharacterState.Attack3)
        {
            CirticalAttackEffect();
            BagicAttackDamage();
        }
        else if (mState == CharacterState.Skill2)
        {
            StartCoroutine("BrokenAttack");
        }
        else
        {
            BagicAttackDamage();
        }
    }

    public void AniEnd()
    {
        // A dead player schedules StageClear 0.8 s later instead of returning to Idle.
        if (IsDead())
        {
            Invoke("StageClear", 0.8f);
        }
        else
        {
            SetState(CharacterState.Idle);
        }
    }

    IEnumerator BrokenAttack()
    {
        // Three effects 0.15 s apart, at 1.4, 2.0 and 2.6 units ahead along x, each destroyed
        // after 1 s.
        BrokenAttackEffect(1f, 1.4f);
        yield return new WaitForSeconds(0.15f);
        BrokenAttackEffect(1f, 2f);
        yield return new WaitForSeconds(0.15f);
        BrokenAttackEffect(1f, 2.6f);
    }
    // 스폰포인트, 사이즈, 이미지
    public void DamagePlayer(int _num, SpawnDir _SpawnDir, float _Size = 1, CommonSKill _CommonSKill = CommonSKill.Damage)
    {
        // The effect and the sound play on every hit, even when the flags below block the hp loss.
        DamageEffect(ref _CommonSKill, ref _SpawnDir, _Size);
        SingletonBase<DataManager>.Instance.playStateManager.dmamageSound.PlaySound();

        // Defend or shield blocks the hp loss entirely.
        if (!mInvincibility && !mDeffend)
        {
            if (GetStoneSkin())
            {
                // The divisor is armor * 0.5 with stone skin and armor * 0.15 without. Example
                // with armor 10 and _num 30: stone skin gives 30 / 5 = 6, otherwise 30 / 1.5 = 20.
                // The cast truncates, so 31 / 5 = 6.2 gives 6.
                currentHp -= (int)(_num /  (data.armor * 0.5f));
            }
            else
            {
                currentHp -= (int)(_num / (data.armor * 0.15f));
            }

            SingletonBase<DataManager>.Instance.playStateManager.SetHpGuage();
            // Any hit that leaves hp at or below zero sets Dead, and SetState then shows the dead
            // animation.
            if (currentHp <= 0)
                SetState(CharacterState.Dead);
        }
    }

    public void DamagePlayer(int _num, float _Size = 1, CommonSKill _CommonSKill = CommonSKill.Damage)
    {
        // Same as the directional overload, but the effect is centred on the player instead of
        // offset to the side given by SpawnDir.
        DamageEffect(ref _CommonSKill,_Size);
        SingletonBase<DataManager>.Instance.playStateManager.dmamageSound.PlaySound();

        if (!mInvincibility && !mDeffend)
        {
            if (GetStoneSkin())
            {
                currentHp -= (int)(_num / (data.armor * 0.5f));
            }
            else
            {
                currentHp -= (int)(_num / (data.armor * 0.15f));
            }
            SingletonBase<DataManager>.Instance.playStateManager.SetHpGuage();
            if (currentHp <= 0)
                SetState(CharacterState.Dead);
        }
    }

    /// <summary>
    /// Skips the invincibility and defend checks, so Shield and Deffend do not block this damage;
    /// stone skin still lowers it.
    /// </summary>
    public void DamagePlayerMagic(int _num, float _Size = 1, CommonSKill _CommonSKill = CommonSKill.Damage)
    {
        DamageEffect(ref _CommonSKill, _Size);
        SingletonBase<DataManager>.Instance.playStateManager.dmamageSound.PlaySound();

        if (GetStoneSkin())
        {
            currentHp -= (int)(_num / (data.armor * 0.5f));
        }
        else
        {
            currentHp -= (int)(_num / (data.armor * 0.15f));
        }

        SingletonBase<DataManager>.Instance.playStateManager.SetHpGuage();
        if (currentHp <= 0)
            SetState(CharacterState.Dead);

    }

    public void StageClear()
    {
        SingletonBase<DataManager>.Instance.playStateManager.ShowStageClear(true);
    }

    /// <summary>
    /// Only stores the facing; the shown animation changes at the next SetState.
    /// </summary>
    public void SetLookDirection(bool _dir = false)
    {
        mDir = _dir;
    }

    void InitPlayer()
    {
        // 레벨, 업글 타입, 당시 업그레이드 수치, 최종 플레이어 능력치
        data = SingletonBase<DataManager>.Instance.GetPlayerData("player");

        // Execution continues after a failed load, and the lines below still read data.
        if (data == null)
            Debug.Log("플레이어 파싱실패");

        mState = CharacterState.Idle;   // 캐릭터 상태 대기상태로 변경

        // These animators must be cached before the objects are deactivated below, because the
        // clip lengths are read from them later.
        attack1LAnimator = attack1LAni.GetComponent<Animator>();
        attack2LAnimator = attack2LAni.GetComponent<Animator>();
        attack3LAnimator = attack3LAni.GetComponent<Animator>();

        skill2LAnimator = skill2LAni.GetComponent<Animator>();
        skill2RAnimator = skill2RAni.GetComponent<Animator>();

        skill3LAnimator = skill3LAni.GetComponent<Animator>();
        skill3RAnimator = skill3RAni.GetComponent<Animator>();

        skill4LAnimator = skill4LAni.GetComponent<Animator>();
        skill4RAnimator = skill4RAni.GetComponent<Animator>();

        skill5LAnimator = skill5LAni.GetComponent<Animator>();
        skill5RAnimator = skill5RAni.GetComponent<Animator>();

        idleLAnimator = idleLAni.GetComponent<Animator>();
        idleRAnimator = idleRAni.GetComponent<Animator>();

        deadLAnimator = deadLAni.GetComponent<Animator>();
        deadRAnimator = deadRAni.GetComponent<Animator>();

        // Skill 5 plays at speed 3 and dead at 0.8; the attack animator speeds are left as set on
        // the objects.
        skill2LAnimator.speed = 1;
        skill2RAnimator.speed = 1;
        skill3LAnimator.speed = 1;
        skill3RAnimator.speed = 1;
        skill4LAnimator.speed = 1;
        skill4RAnimator.speed = 1;
        skill5LAnimator.speed = 3;
        skill5RAnimator.speed = 3;
        idleLAnimator.speed = 1;
        idleRAnimator.speed = 1;
        deadLAnimator.speed = 0.8f;
        deadRAnimator.speed = 0.8f;
        // 유저 업그레이드 계산식

        int itemPower = 0;
        // Sums hp, power, time and armor over every item id in the saved item list; an empty list
        // leaves all four at 0.
        int itemHp = 0;
        int itemTime = 0;
        int itemArmor = 0;

        for (int i = 0; i < SingletonBase<DataManager>.Instance.savePlayerData.itemList.Count; i++)
        {
            itemHp += SingletonBase<DataManager>.Instance.GetItemData(SingletonBase<DataManager>.Instance.savePlayerData.itemList[i]).hp;
            itemPower += SingletonBase<DataManager>.Instance.GetItemData(SingletonBase<DataManager>.Instance.savePlayerData.itemList[i]).power;
            itemTime += SingletonBase<DataManager>.Instance.GetItemData(SingletonBase<DataManager>.Instance.savePlayerData.itemList[i]).time;
            itemArmor += SingletonBase<DataManager>.Instance.GetItemData(SingletonBase<DataManager>.Instance.savePlayerData.itemList[i]).armor;
        }

        // Example with hpPoint 10, level 4 and no items: (int)11.5 = 11 plus (int)6.0 = 6 gives
        // 17. Power uses 1.1 per point instead of 1.15.
        int updateHp = (int)(SingletonBase<DataManager>.Instance.savePlayerData.hpPoint * 1.15f) + (int)(SingletonBase<DataManager>.Instance.savePlayerData.level * 1.5f) + itemHp;
        int updatePower = (int)(SingletonBase<DataManager>.Instance.savePlayerData.powerPoint * 1.1f) + (int)(SingletonBase<DataManager>.Instance.savePlayerData.level * 1.5f) + itemPower;
        // Float result, and itemTime / 420f is float division, so an item time of 210 adds 0.5.
        // With timePoint 2 this gives 1.0 + 0.5 = 1.5 seconds.
        float updateTime = (SingletonBase<DataManager>.Instance.savePlayerData.timePoint * 0.5f) + itemTime / 420f;
        // The whole sum is scaled by 0.075 and then truncated. With armorPoint 10, level 4 and no
        // items: (11.5 + 6) * 0.075 = 1.3125, so 1.
        int updateArmor = (int)((SingletonBase<DataManager>.Instance.savePlayerData.armorPoint * 1.15f + SingletonBase<DataManager>.Instance.savePlayerData.level * 1.5f + itemArmor) * 0.075f);
        data.armor += updateArmor;
        // Raises data.hp and starts currentHp at the new maximum in one assignment.
        currentHp = data.hp += updateHp;
        data.atk1_power += updatePower;
        data.atk2_power += updatePower;
        data.atk3_power += updatePower;
        data.skill2_power += updatePower;
        data.skill3_power += updatePower;
        data.skill4_power += updatePower;
        data.skill5_power1 += updatePower;
        data.skill5_power2 += updatePower;
        // updateTime shortens all five cooldowns and lengthens only the durations of skill 1 and
        // skill 4.
        data.skill1_cool -= updateTime;
        data.skill2_cool -= updateTime;
        data.skill3_cool -= updateTime;
        data.skill4_cool -= updateTime;
        data.skill5_cool -= updateTime;
        data.skill1_time += updateTime;
        data.skill4_time += updateTime;




        // Length of the current state on layer 0 times the speed, read while these objects are
        // still active, before they are hidden below.
        mAttack1Time = attack1LAnimator.GetCurrentAnimatorStateInfo(0).length * attack1LAnimator.speed;
        mAttack2Time = attack2LAnimator.GetCurrentAnimatorStateInfo(0).length * attack2LAnimator.speed;
        mAttack3Time = attack3LAnimator.GetCurrentAnimatorStateInfo(0).length * attack3LAnimator.speed;
        skiil2Time = skill2LAnimator.GetCurrentAnimatorStateInfo(0).length * skill2LAnimator.speed;
        skiil3Time = skill3LAnimator.GetCurrentAnimatorStateInfo(0).length * skill3LAnimator.speed;
        skiil4Time = skill4LAnimator.GetCurrentAnimatorStateInfo(0).length * skill4LAnimator.speed;
        // Fixed here, not read from the skill 5 animator.
        skiil5Time = 3f;


        // Every animation object starts hidden, and SelectAni in Awake then shows the idle one.
        attack1LAni.SetActive(false);
        attack1RAni.SetActive(false);

        attack2LAni.SetActive(false);
        attack2RAni.SetActive(false);

        attack3LAni.SetActive(false);
        attack3RAni.SetActive(false);

        skill2LAni.SetActive(false);
        skill2RAni.SetActive(false);

        skill3LAni.SetActive(false);
        skill3RAni.SetActive(false);

        skill4LAni.SetActive(false);
        skill4RAni.SetActive(false);

        skill5LAni.SetActive(false);
        skill5RAni.SetActive(false);

        idleLAni.SetActive(false);
        idleRAni.SetActive(false);

        deadLAni.SetActive(false);
        deadRAni.SetActive(false);

        mSkill5LeftArrow = new List<GameObject>();
        mSkill5RightArrow = new List<GameObject>();

        mSkill5LeftArrowInitPos = new List<Vector3>();
        mSkill5RightArrowInitPos = new List<Vector3>();

        // Left arrows sit 1 unit left with y offsets 0, -0.5 and 0.5 repeated, so pairs 0 and 4, 1
        // and 3, and 2 and 5 share a spawn point. The right side mirrors this at +1.
        mSkill5LeftArrow.Add(SwingArrowEffect(-1f, 0, false));
        mSkill5LeftArrow.Add(SwingArrowEffect(-1f, -0.5f, false));
        mSkill5LeftArrow.Add(SwingArrowEffect(-1f, 0.5f, false));

        mSkill5LeftArrow.Add(SwingArrowEffect(-1f, -0.5f, false));
        mSkill5LeftArrow.Add(SwingArrowEffect(-1f, 0, false));
        mSkill5LeftArrow.Add(SwingArrowEffect(-1f, 0.5f, false));

        mSkill5RightArrow.Add(SwingArrowEffect(1f, 0, true));
        mSkill5RightArrow.Add(SwingArrowEffect(1f, -0.5f, true));
        mSkill5RightArrow.Add(SwingArrowEffect(1f, 0.5f, true));

        mSkill5RightArrow.Add(SwingArrowEffect(1f, -0.5f, true));
        mSkill5RightArrow.Add(SwingArrowEffect(1f, 0, true));
        mSkill5RightArrow.Add(SwingArrowEffect(1f, 0.5f, true));

        // Spawn positions are captured now, relative to where the player stands in Awake;
        // ResetArrowPos and ShootSkill5Arrow return the arrows to these points.
        mSkill5LeftArrowInitPos.Add(mSkill5LeftArrow[0].transform.position);
        mSkill5LeftArrowInitPos.Add(mSkill5LeftArrow[1].transform.position);
        mSkill5LeftArrowInitPos.Add(mSkill5LeftArrow[2].transform.position);
        mSkill5LeftArrowInitPos.Add(mSkill5LeftArrow[3].transform.position);
        mSkill5LeftArrowInitPos.Add(mSkill5LeftArrow[4].transform.position);
        mSkill5LeftArrowInitPos.Add(mSkill5LeftArrow[5].transform.position);

        mSkill5RightArrowInitPos.Add(mSkill5RightArrow[0].transform.position);
        mSkill5RightArrowInitPos.Add(mSkill5RightArrow[1].transform.position);
        mSkill5RightArrowInitPos.Add(mSkill5RightArrow[2].transform.position);
        mSkill5RightArrowInitPos.Add(mSkill5RightArrow[3].transform.position);
        mSkill5RightArrowInitPos.Add(mSkill5RightArrow[4].transform.position);
        mSkill5RightArrowInitPos.Add(mSkill5RightArrow[5].transform.position);
        Debug.Log("체력: " + updateHp + ", 아머: " + updateArmor + ", 파워: " + updatePower + ", 쿨타임감소: " + updateTime);
    }

    public float AttackSpeed()
    {
        // Chooses by the active animation object, and any other object, including idle or a skill,
        // returns mAttack3Time.
        if (mCurrentAni == attack1LAni || mCurrentAni == attack1RAni)
            return mAttack1Time;
        else if (mCurrentAni == attack2LAni || mCurrentAni == attack2RAni)
            return mAttack2Time;
        else
            return mAttack3Time;
    }

    public bool GetStoneSkin()
    {
        return mStoneSkin;
    }

    public void DotDamage(int _damage, float _num, float _time)
    {
        // The flag is shared, so StopDotDamage stops every running tick coroutine, and a new
        // DotDamage turns it back on for all of them.
        mDotDamage = true;
        StartCoroutine(DotDamagePlayer(_damage, _num,_time));
    }

    public void StopDotDamage()
    {
        mDotDamage = false;
    }

    IEnumerator DotDamagePlayer(int _damage, float _num, float _time)
    {
        yield return null;
        // _num is compared as a float, so 3 (and also 2.5) gives ticks at i = 0, 1 and 2. Each
        // tick waits _time first, so with _time 1 the hits land about 1, 2 and 3 s after the
        // start. The flag is checked before each wait, so a stop during a wait still lets that
        // tick land.
        for(int i = 0; i < _num; i ++)
        {
            if (!mDotDamage)
                break;
            yield return new WaitForSeconds(_time);
            // Uses the centred overload at size 0.5, so Shield and Deffend still block these
            // ticks.
            DamagePlayer(_damage,0.5f, CommonSKill.Damage);
        }
    }

    ////////////////////////////////////// 이펙트 //////////////////////////////////////////////////////////////
    
    // 스폰포인트, 사이즈, 이미지
    void DamageEffect(ref CommonSKill _CommonSKill, ref SpawnDir _spawnDir, float _Size)
    {
        // Picks the effect prefab by skill; KaillAttack2 and the grouped cases reuse the
        // JinixAttack2 effect.
        GameObject DamageUI = null;

        switch (_CommonSKill)
        {
            case CommonSKill.BrokenAttack:
                DamageUI = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.BrokenAttack));
                DamageUI.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z - 0.01f);
                break;

            case CommonSKill.KaillAttack2:
                DamageUI = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.JinixAttack2));
                // Half scale, for KaillAttack2 only.
                DamageUI.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                // A Left spawn puts the effect 0.2 to the left of the player and any other spawn
                // puts it 0.2 to the right, at 0.72 up.
                if (_spawnDir == SpawnDir.Left)
                {
                    DamageUI.transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y + 0.72f, transform.position.z - 0.01f);
                }
                else
                {
                    DamageUI.transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y + 0.72f, transform.position.z - 0.01f);
                }
                break;

            case CommonSKill.GalioAttack2:
            case CommonSKill.DragonFireBall1:
            case CommonSKill.JinixAttack2_1:
                DamageUI = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.JinixAttack2));
                if (_spawnDir == SpawnDir.Left)
                {
                    DamageUI.transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y + 0.72f, transform.position.z - 0.01f);
                }
                else
                {
                    DamageUI.transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y + 0.72f, transform.position.z - 0.01f);
                }
                break;

            // Every other skill value lands here, including CommonSKill.Damage.
            default: // 데미지
                DamageUI = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.Damage));

                // Only this default effect is scaled by _Size, and a value of 1 keeps the prefab
                // scale.
                if (_Size != 1)
                {
                    DamageUI.transform.localScale = new Vector3(_Size, _Size, _Size);
                }

                // Placed 0.4 up, lower than the skill hits at 0.72.
                if (_spawnDir == SpawnDir.Left)
                {
                    DamageUI.transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y + 0.4f, transform.position.z - 0.01f);
                }
                else
                {
                    DamageUI.transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y + 0.4f, transform.position.z - 0.01f);
                }
                break;
        }
    }

    void DamageEffect(ref CommonSKill _CommonSKill, float _Size)
    {
        // Same prefabs and heights as the overload above, but every effect is centred on the
        // player's x.
        GameObject DamageUI = null;

        switch (_CommonSKill)
        {
            case CommonSKill.BrokenAttack:
                DamageUI = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.BrokenAttack));
                DamageUI.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z - 0.01f);
                break;

            case CommonSKill.KaillAttack2:
                DamageUI = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.JinixAttack2));
                DamageUI.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                DamageUI.transform.position = new Vector3(transform.position.x, transform.position.y + 0.72f, transform.position.z - 0.01f);
                break;

            case CommonSKill.GalioAttack2:
            case CommonSKill.DragonFireBall1:
            case CommonSKill.JinixAttack2_1:
                DamageUI = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.JinixAttack2));
                DamageUI.transform.position = new Vector3(transform.position.x, transform.position.y + 0.72f, transform.position.z - 0.01f);
                break;

            default: // 데미지
                DamageUI = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetCommonSkillEffect(CommonSKill.Damage));

                if (_Size != 1)
                {
                    DamageUI.transform.localScale = new Vector3(_Size, _Size, _Size);
                }
                DamageUI.transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z - 0.01f);
                break;
        }
    }

    void BrokenAttackEffect(float _distroyTime, float _xPos)
    {
        // The offset is added to x when facing right and subtracted when facing left.
        if (mDir)
        {
            GameObject skillEffect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.BrokenAttack));
            skillEffect.transform.position = new Vector3(transform.position.x + _xPos, transform.position.y + 1f, transform.position.z - 0.01f);
            Destroy(skillEffect, _distroyTime);
        }
        else
        {
            GameObject skillEffect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.BrokenAttack));
            skillEffect.transform.position = new Vector3(transform.position.x - _xPos, transform.position.y + 1f, transform.position.z - 0.01f);
            Destroy(skillEffect, _distroyTime);
        }
    }

    void CirticalAttackEffect()
    {
        // Placed 1.25 units ahead of the player on the facing side, 0.715 up.
        GameObject skillEffect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.CirticalAttack));
        if (mDir)
        {
            skillEffect.transform.position = new Vector3(transform.position.x + 1.25f, transform.position.y + 0.715f, transform.position.z - 0.01f);
        }
        else
        {
            skillEffect.transform.position = new Vector3(transform.position.x - 1.25f, transform.position.y + 0.715f, transform.position.z - 0.01f);
        }
    }

    void CloudEffect()
    {
        // Three clouds at x -2, 0 and +2 around the player, at scale 1.75. Only the middle one has
        // its BoxCollider2D enabled, and all three are destroyed after skill4_time.
        float size = 1.75f;
        GameObject skillEffect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.Cloud));
        skillEffect.transform.localScale = new Vector3(size, size, size);
        skillEffect.transform.position = new Vector3(transform.position.x + 2f, transform.position.y + 1f, transform.position.z - 2.02f);
        Destroy(skillEffect, data.skill4_time);

        GameObject skillEffect2 = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.Cloud));
        skillEffect2.transform.localScale = new Vector3(size, size, size);
        // The middle cloud uses z -2.03, slightly apart from the outer two at -2.02.
        skillEffect2.transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z - 2.03f);
        skillEffect2.GetComponent<BoxCollider2D>().enabled = true;
        Destroy(skillEffect2, data.skill4_time);

        GameObject skillEffect3 = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.Cloud));
        skillEffect3.transform.localScale = new Vector3(size, size, size);
        skillEffect3.transform.position = new Vector3(transform.position.x - 2f, transform.position.y + 1f, transform.position.z - 2.02f);
        Destroy(skillEffect3, data.skill4_time);
    }

    GameObject CopyLeftEffect()
    {
        GameObject results = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.CopyLeft));
        results.transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z - 0.01f);
        return results;
    }

    GameObject CopyRightEffect()
    {
        GameObject results = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.CopyRight));
        results.transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z - 0.01f);
        return results;
    }

    void HealEffect()
    {
        GameObject skillEffect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.Heal));
        skillEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z - 0.01f);
    }

    void ShieldEffect(float _distroyTime)
    {
        GameObject skillEffect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.Shield));
        skillEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z - 0.01f);
        Destroy(skillEffect, _distroyTime);
    }

    void StoneSkinEffect(float _distroyTime)
    {
        GameObject skillEffect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.StoneSkin));
        // Uses +0.01 on z, the opposite side from the -0.01 used by the other effects.
        skillEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z + 0.01f);
        Destroy(skillEffect, _distroyTime);
    }

    GameObject SwingArrowEffect(float _xPos, float _yPos, bool _rightDir)
    {
        // Starts inactive. Left-facing arrows get identity rotation, while right-facing ones keep
        // the prefab rotation.
        GameObject skillEffect =Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.SwingArrow));
        skillEffect.transform.position = new Vector3(transform.position.x +_xPos, transform.position.y + _yPos + 0.4f, transform.position.z - 0.01f);
        skillEffect.SetActive(false);
        if (!_rightDir)
        {
            skillEffect.transform.rotation = Quaternion.identity;
        }
        return skillEffect;
    }

    void SwingAttackEffect(float _distroyTime)
    {
        // Scale 2, 0.6 up, destroyed after _distroyTime, which Skill5 passes as skiil5Time.
        float size = 2f;
        GameObject skillEffect = Instantiate(SingletonBase<DataManager>.Instance.skillManager.GetOhGongSkillEffect(OhGongSKill.SwingAttack));
        skillEffect.transform.localScale = new Vector3(size, size, size);
        skillEffect.transform.position = new Vector3(transform.position.x, transform.position.y + 0.6f, transform.position.z - 0.01f);
        Destroy(skillEffect, _distroyTime);
    }

    void BagicAttackDamage()
    {
        float dist;

        if (mState == CharacterState.Attack3)
        {
            dist = mAttack3Dist;
        }
        else
        {
            dist = mAttackDist;
        }

        // Facing right checks the children of rSpawnList and facing left checks lSpawnList; each
        // child is expected to carry a Monster component.
        if (mDir)
        {
            for (int i = 0; i < rSpawnList.transform.GetChildCount(); ++i)
            {
                Transform trans = rSpawnList.transform.GetChild(i);

                // Every child within range is hit, so one swing can damage several monsters.
                if (DistPointToPoint(trans.position, transform.position, dist))
                {
                    if (mState == CharacterState.Attack1)
                    {
                        trans.GetComponent<Monster>().DamageMonster(data.atk1_power, OhGongSKill.BagicAttack);
                    }
                    else if (mState == CharacterState.Attack2)
                    {
                        trans.GetComponent<Monster>().DamageMonster(data.atk2_power, OhGongSKill.BagicAttack);
                    }
                    else
                    {
                        // Attack3, and any state other than Attack1 or Attack2, deals atk3_power
                        // as a critical hit.
                        trans.GetComponent<Monster>().DamageMonster(data.atk3_power, OhGongSKill.CirticalAttack);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < lSpawnList.transform.GetChildCount(); ++i)
            {
                Transform trans = lSpawnList.transform.GetChild(i);

                if (DistPointToPoint(trans.position, transform.position, dist))
                {
                    if (mState == CharacterState.Attack1)
                    {
                        trans.GetComponent<Monster>().DamageMonster(data.atk1_power, OhGongSKill.BagicAttack);
                    }
                    else if (mState == CharacterState.Attack2)
                    {
                        trans.GetComponent<Monster>().DamageMonster(data.atk2_power, OhGongSKill.BagicAttack);
                    }
                    else
                    {
                        trans.GetComponent<Monster>().DamageMonster(data.atk3_power, OhGongSKill.CirticalAttack);
                    }
                }
            }
        }
    }

    void SetIdle()
    {
        // Parameterless wrapper so that Invoke can return to Idle by name.
        SetState(CharacterState.Idle);
    }

    void SelectAni()
    {
        // Hides the previous object first so that only one animation is shown.
        if (mCurrentAni)
        {
            mCurrentAni.SetActive(false);
        }

        // A state with no case here keeps the previous mCurrentAni, which is then shown again
        // below.
        switch (mState)
        {
            case CharacterState.Idle:
                if (mDir)
                {
                    mCurrentAni = idleRAni;
                }
                else
                {
                    mCurrentAni = idleLAni;
                }
                break;

            case CharacterState.Attack1:
                if (mDir)
                {
                    mCurrentAni = attack1RAni;
                }
                else
                {
                    mCurrentAni = attack1LAni;
                }
                break;

            case CharacterState.Attack2:
                if (mDir)
                {
                    mCurrentAni = attack2RAni;
                }
                else
                {
                    mCurrentAni = attack2LAni;
                }
                break;

            case CharacterState.Attack3:
                if (mDir)
                {
                    mCurrentAni = attack3RAni;
                }
                else
                {
                    mCurrentAni = attack3LAni;
                }
                break;

            case CharacterState.Dead:
                if (mDir)
                {
                    mCurrentAni = deadRAni;
                }
                else
                {
                    mCurrentAni = deadLAni;
                }
                break;
            case CharacterState.Skill2:
                if (mDir)
                {
                    mCurrentAni = skill2RAni;
                }
                else
                {
                    mCurrentAni = skill2LAni;
                }
                break;
            case CharacterState.Skill3:
                if (mDir)
                {
                    mCurrentAni = skill3RAni;
                }
                else
                {
                    mCurrentAni = skill3LAni;
                }
                break;

            case CharacterState.Skill4:
                if (mDir)
                {
                    mCurrentAni = skill4RAni;
                }
                else
                {
                    mCurrentAni = skill4LAni;
                }
                break;
            case CharacterState.Skill5:
                if (mDir)
                {
                    mCurrentAni = skill5RAni;
                }
                else
                {
                    mCurrentAni = skill5LAni;
                }
                break;
        }

        mCurrentAni.SetActive(true);
    }

    void StartSkill5Arrow()
    {
        // Sets the flag that every arrow coroutine loops on.
        mShootAble = true;
    }

    void StopSkill5Arrow()
    {
        mShootAble = false;
    }

    void ResetArrowPos()
    {
        // Uses the left list's count for both sides, so both pools must hold the same number of
        // arrows.
        for (int i = 0; i < mSkill5LeftArrowInitPos.Count; i++)
        {
            mSkill5LeftArrow[i].transform.position = mSkill5LeftArrowInitPos[i];
            mSkill5RightArrow[i].transform.position = mSkill5RightArrowInitPos[i];
        }
    }

    /// <summary>
    /// Called by name through Invoke, which picks this parameterless overload. It fires the current
    /// left and right arrows from their spawn points and then moves the index to the next pair.
    /// After the last index it wraps to 0. A pair still flying keeps its one mover.
    /// </summary>
    void ShootSkill5Arrow()
    {
        // Resets the positions even for a pair still in flight, which restarts that pair from its
        // spawn point.
        mSkill5LeftArrow[mShootCount].transform.position = mSkill5LeftArrowInitPos[mShootCount];
        mSkill5RightArrow[mShootCount].transform.position = mSkill5RightArrowInitPos[mShootCount];
        if (!mSkill5LeftArrow[mShootCount].activeSelf)
        {
            StartCoroutine(ShootSkill5Arrow(mSkill5LeftArrow[mShootCount], false));
            StartCoroutine(ShootSkill5Arrow(mSkill5RightArrow[mShootCount], true));
        }

        // With six arrows, the index wraps to 0 after index 5.
        if (mShootCount < mSkill5LeftArrow.Count-1)
        {
            mShootCount++;
        }
        else
        {
            mShootCount = 0;
        }

    }
}
