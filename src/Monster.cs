/*
 * Drives one enemy. Awake scales its data by player level, player stats and stage, rolls a walking
 * speed, and starts in Move with a coroutine that polls the range to the player. When the player
 * comes within a skill's range, the state switches to that attack and its animation object is
 * shown. Calls relayed by MonsterTrigger then deal the hit in Damage; AniEnd pauses the animators,
 * rolls the next attack and schedules it, or a return to Move, with Invoke. DamageMonster lowers
 * mCurrentHp and refreshes the hp bar, and at zero it enters Dead, which pays experience and coins
 * once and destroys the object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Monster : FSMBase
{
    public string monsterName;
    public GameObject attack1Ani; // 몬스터 aniList 참조
    public GameObject attack2Ani;
    public GameObject moveAni;
    public AttackType attack1_Type; // 스킬 타입 enum
    public AttackType attack2_Type;
    public MonsterData.Attribute data; // 각종 파라미터들
    /// <summary>
    /// Set by SetLookDirection: Left while facing +x and Right while facing −x. It is passed to
    /// player damage calls and picks the side for effect offsets.
    /// </summary>
    public SpawnDir spawnDir;


    protected Player mPlayer; // 플레이어 참조
    protected int mCurrentHp; // 몬스터 체력
    protected float mSpeed; // 몬스터 스피드
    protected float mBaseSpeed; // 원래 몬스터 스피드
    protected float mSlowSpeed; // slow 시 몬스터 스피드
    protected bool mDotDamage; // dot 체크
    Coroutine mDotCoroutine; // 도트 데미지 코루틴
    protected HpBar mHpBar; // 몬스터의 hp바
    protected ShadowCircle mShadowCircle; // 몬스터의 그림자
    protected Animator mAttack1Animator; // 몬스터 Ani 컨트롤 Animator
    protected Animator mAttack2Animator; // 몬스터 Ani 컨트롤 Animator
    protected Animator mMoveAnimator; // 몬스터 Ani 컨트롤 Animator
    protected int mAddPower; // 레벨에 따른 power 증가
    /// <summary>
    /// Guards the body of Dead so that rewards, effects and destruction happen only once, even if
    /// Dead runs again.
    /// </summary>
    protected bool mDeath; // 몬스터 죽음 체크
    
    /// <summary>
    /// AttackType Short, Middle and Long map to these ranges of 1, 2 and 2.5 units in
    /// GetAttack1_Dist, GetAttack2_Dist and SelectAttackType.
    /// </summary>
    const float mShortDist = 1f; // 짧은 몬스터 스킬 사거리
    const float mMiddleDist = 2f; // 중간 몬스터 스킬 사거리
    const float mLongDist = 2.5f; // 긴 몬스터 스킬 사거리

    public override void Awake()
    {
        base.Awake();
        // Needs an object tagged Player that carries a Player component; its data feeds both
        // scaling formulas below.
        mPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>(); // 몬스터 초기화
        data = DataManager.Instance.GetMonsterData(monsterName);

        // A failed lookup is only logged, and Awake carries on.
        if (data == null)
        {
            Debug.Log("몬스터 " + monsterName + " 파싱실패");
        }
        
        // The bonus hp is truncated to int. For example, level 10, player hp 100, armor 5 and
        // stage 4 give 8.5 + 2 + 1 + 5 = 16.5, so 16 is added.
        int gap = (int)((DataManager.Instance.savePlayerData.level * 0.85f) + (mPlayer.data.hp * 0.02f) + (mPlayer.data.armor * 0.2f) + (DataManager.Instance.currentStage * 1.25f));
        // data is this monster's own copy of the table entry, so the raised data.hp serves as the
        // max for the hp bar ratio.
        mCurrentHp = data.hp += gap;
        // Bonus power added to every attack. For example, level 10 and player atk1_power 50 give
        // 8.5 + 3.5 = 12.
        mAddPower = (int)((DataManager.Instance.savePlayerData.level * 0.85f) + (mPlayer.data.atk1_power * 0.07f));
        mAttack1Animator = attack1Ani.GetComponent<Animator>();
        mAttack2Animator = attack2Ani.GetComponent<Animator>();
        mMoveAnimator = moveAni.GetComponent<Animator>();
        // All three animation objects start hidden; SelectAni then shows the one for the current
        // state.
        attack1Ani.SetActive(false);
        attack2Ani.SetActive(false);
        moveAni.SetActive(false);

        SelectRandomAttackType(); // 랜덤 스킬 타입 선택
        // The float overload of Random.Range is used, so run_min 2 and run_max 4 give a speed
        // between 0.4 and 0.8 units per second. mBaseSpeed keeps this value for SetSlowSpeed.
        mSpeed = mBaseSpeed = Random.Range(data.run_min, data.run_max) / 5f; // 몬스터 데이터 초기화
        mSlowSpeed = mBaseSpeed / 2f;
        // The state is forced to Move after SelectRandomAttackType, so its pick is lost here; the
        // call still draws from Random before the speed roll above it.
        mState = CharacterState.Move;
        SelectAni(); // 몬스터 ani 초기화
        SetLookDirection(false); // 몬스터 방향 초기화
        mHpBar = GetComponentInChildren<HpBar>(); // 몬스터 헐피바, 그림자참조
        mShadowCircle = GetComponentInChildren<ShadowCircle>();
        // Polling loops only while the state is Move, so NextAttackPattern and NextMovePattern
        // start it again after attacks.
        StartCoroutine("AttackDist");
    }

    /// <summary>
    /// Every 0.1 s it checks Attack1's range first and Attack2's second. With a Short first skill
    /// (1) and a Long second skill (2.5), a player 1.8 away triggers Attack2. A state change ends
    /// the loop at its next test, and death ends it at once.
    /// </summary>
    public virtual IEnumerator AttackDist()
    {
        while (mState == CharacterState.Move)
        {
            yield return new WaitForSeconds(0.1f);

            if (IsDead())
            {
                break;
            }

            if (DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack1_Dist()))
            {
                SelectAttackType(attack1_Type, CharacterState.Attack1); // 사거리 안에 들어올 때 사거리 확인후 스킬 사용
            }
            else if (DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack2_Dist()))
            {
                SelectAttackType(attack2_Type, CharacterState.Attack2);
            }
        }
    }

    //keyEvent
    public virtual void BagicAttackDamage()
    {
        // Called from Damage. mState at the moment of the hit picks the power: Attack1 adds the
        // bonus once, while any other state uses atk2_power plus the bonus twice, e.g. 30 + 12 +
        // 12 = 54.
        if (!IsDead())
        {
            if (mState == CharacterState.Attack1) // 몬스터 공격 타입에 따른 데미지
            {
                mPlayer.DamagePlayer(data.atk1_power + mAddPower, spawnDir, 1f, CommonSKill.Damage);
            }
            else
            {
                mPlayer.DamagePlayer(data.atk2_power + mAddPower + mAddPower, spawnDir, 1f, CommonSKill.Damage);
            }
        }
    }

    /// <summary>
    /// Ignored once dead; otherwise the state and the shown animation object change together.
    /// </summary>
    public void SetState(CharacterState newState)
    {
        if (!IsDead())
        {
            mState = newState; // 상태 초기화
            SelectAni();
        }
    }

    //---------------------각 상태별 co-----------------------------
    public virtual IEnumerator Move()
    {
        // Runs each frame while in Move. mDir true walks toward −x and false walks toward +x, at
        // mSpeed, which SetSlowSpeed or SetSpeed may change mid-walk.
        while (mState == CharacterState.Move)
        {
            yield return null;
            if (mPlayer.IsDead() || DataManager.Instance.playStateManager.IsClear()) // 플레이어나 스테이지의 상태의 따라 이동 여부결정
            {
                StopAnimation();
                break;
            }
            if (mDir) // 몬스터 이동
            {
                transform.position = new Vector3(transform.position.x + Time.deltaTime * -mSpeed, transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(transform.position.x + Time.deltaTime * mSpeed, transform.position.y, transform.position.z);
            }
        }
    }

    /// <summary>
    /// Only waits in 0.1 s steps, because the attack itself is driven by the relayed animation
    /// calls. The loop ends when AniEnd rolls Attack2 or a pattern changes the state, or when the
    /// player dies or the stage clears.
    /// </summary>
    public virtual IEnumerator Attack1()
    {
        while (mState == CharacterState.Attack1) // 공격을 사용중에 대기 코드
        {
            yield return new WaitForSeconds(0.1f);

            if (mPlayer.IsDead() || DataManager.Instance.playStateManager.IsClear()) // 플레이어나 스테이지의 상태의 따라 이동 여부결정
            {
                StopAnimation();
                break;
            }
        }
    }

    public virtual IEnumerator Attack2()
    {
        while (mState == CharacterState.Attack2) // 공격을 사용중에 대기 코드
        {
            yield return new WaitForSeconds(0.1f);

            if (mPlayer.IsDead() || DataManager.Instance.playStateManager.IsClear()) // 플레이어나 스테이지의 상태의 따라 이동 여부결정
            {
                StopAnimation();
                break;
            }
        }
    }

    /// <summary>
    /// mDeath makes this body run once, so KillMonster is credited a single time. The 1 s Destroy
    /// leaves the 0.2 s DeadEffect Invoke time to fire first.
    /// </summary>
    public virtual IEnumerator Dead()
    {
        if (!mDeath)
        {
            //--------------죽었을때--------------
            Destroy(gameObject, 1f); // 1초뒤  몬스터 프리팹 삭제
            HideModel();
            Invoke("DeadEffect", 0.2f);
            StopAnimation();
            DataManager.Instance.playStateManager.KillMonster(data.exp, data.coin); // 몬스터 사망 체크
            mDeath = true;
            while (mState == CharacterState.Dead) // 몬스터 죽을때 대기 코드
            {
                yield return null;
                if (mPlayer.IsDead() || DataManager.Instance.playStateManager.IsClear()) // 플레이어나 스테이지의 상태의 따라 이동 여부결정
                {
                    StopAnimation();
                    break;
                }
            }
        }
    }

    //---------------------각 상태별 co-----------------------------

    public virtual void AniStart()
    {

    }

    /// <summary>
    /// Hit callback: plays the sound for the current attack, then BagicAttackDamage applies the
    /// damage.
    /// </summary>
    public virtual void Damage()
    {
        if (!IsDead())
        {
            if (mState == CharacterState.Attack1)
            {
                attack1Sound.PlaySound(); // 몬스터 사운드
            }
            else if (mState == CharacterState.Attack2)
            {
                attack2Sound.PlaySound(); // 몬스터 사운드
            }

            BagicAttackDamage();
        }
    }

    /// <summary>
    /// End-of-animation callback. It freezes both attack animators and rolls mState through
    /// SelectRandomAttackType without calling SelectAni, so the branches below test the newly
    /// rolled attack. If the player is still within that attack's range, its pattern is invoked
    /// after atk1_time or atk2_time seconds; otherwise NextMovePattern is invoked after the same
    /// delay.
    /// </summary>
    public virtual void AniEnd()
    {
        if (!IsDead())
        {
            mAttack1Animator.speed = 0f;
            mAttack2Animator.speed = 0f;
            SelectRandomAttackType();

            if (mState == CharacterState.Attack1)
            {
                if (DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack1_Dist())) // 사거리에 캐릭터가 있을 시
                {
                    Invoke("Attack1_Pattern", data.atk1_time); // 딜레이 시간뒤
                }
                else
                {
                    Invoke("NextMovePattern", data.atk1_time); // 사거리 끝 move
                }
            }
            else if (mState == CharacterState.Attack2)
            {
                if (DistPointToPoint(transform.position, mPlayer.transform.position, GetAttack2_Dist())) // 사거리에 캐릭터가 있을 시
                {
                    Invoke("Attack2_Pattern", data.atk2_time); // 딜레이 시간뒤
                }
                else
                {
                    Invoke("NextMovePattern", data.atk2_time); // 사거리 끝 move
                }
            }
        }
    }

    /// <summary>
    /// Scheduled by AniEnd: resumes the frozen attack animators and enters the attack through
    /// SetState, which reselects its animation object.
    /// </summary>
    public virtual void Attack1_Pattern()
    {
        mAttack1Animator.speed = 1f;
        mAttack2Animator.speed = 1f;
        SetState(CharacterState.Attack1);
    }

    public virtual void Attack2_Pattern()
    {
        mAttack1Animator.speed = 1f;
        mAttack2Animator.speed = 1f;
        SetState(CharacterState.Attack2);
    }

    /// <summary>
    /// Resumes the animators and restarts range polling without changing the state; that polling
    /// only loops while the state is Move.
    /// </summary>
    public virtual void NextAttackPattern()
    {
        mAttack1Animator.speed = 1f;
        mAttack2Animator.speed = 1f;
        StartCoroutine("AttackDist");
    }

    /// <summary>
    /// Resumes the animators, returns to Move and restarts polling. Used after AniEnd's delay and
    /// after a critical knockback.
    /// </summary>
    public virtual void NextMovePattern()
    {
        mAttack1Animator.speed = 1f;
        mAttack2Animator.speed = 1f;
        SetState(CharacterState.Move);
        StartCoroutine("AttackDist");
    }

    /// <summary>
    /// Changes only the current speed. mBaseSpeed and mSlowSpeed stay as they are, so SetSlowSpeed
    /// later replaces this value.
    /// </summary>
    public void SetSpeed(float _speed)
    {
        mSpeed = _speed;
    }

    /// <summary>
    /// true faces −x and, in Move, walks that way; false restores the identity rotation and walks
    /// toward +x. Each rotation write is skipped when the y component already matches.
    /// </summary>
    public virtual void SetLookDirection(bool _dir = false)
    {
        mDir = _dir;
        if (mDir)
        {
            // A half turn about y is the quaternion (0, 1, 0, 0).
            if (gameObject.transform.rotation.y != 1f)
            {
                gameObject.transform.rotation = new Quaternion(0, 1f, 0f, 0f);
            }
            spawnDir = SpawnDir.Right;
        }
        else
        {
            if (gameObject.transform.rotation.y != 0f)
            {
                gameObject.transform.rotation = new Quaternion(0, 0, 0f, 1f);
            }
            spawnDir = SpawnDir.Left;
        }
    }

    /// <summary>
    /// The first tick lands 1 s after this call. Each tick goes through DamageMonster as Cloud, so
    /// stone skin adds 50 to it.
    /// </summary>
    public void DamagedDotMonster(int _damage)
    {
        mDotDamage = true;
        // One dot at a time: an earlier one still waiting would tick as well.
        if (mDotCoroutine != null)
        {
            StopCoroutine(mDotCoroutine);
        }
        mDotCoroutine = StartCoroutine(DotDamage(_damage, 1f));
    }

    /// <summary>
    /// Clearing the flag stops ticks only after the current wait, so one more tick can still land.
    /// </summary>
    public void StopDotMonster()
    {
        mDotDamage = false;
    }

    /// <summary>
    /// Deals damage every _time seconds until StopDotMonster clears the flag; a new call replaces
    /// the running one.
    /// </summary>
    IEnumerator DotDamage(int _damage, float _time)
    {
        while (mDotDamage)
        {
            yield return new WaitForSeconds(_time);
            DamageMonster(_damage, OhGongSKill.Cloud);
        }
    }

    /// <summary>
    /// Deactivates the shown animation object and, if a shadow exists, destroys it; the GameObject
    /// itself stays.
    /// </summary>
    public void HideModel() // 몬스터 숨기기
    {
        mCurrentAni.SetActive(false);
        if (mShadowCircle)
        {
            mShadowCircle.DestroyShadow();
        }
    }

    /// <summary>
    /// Every call spawns the hit effect and plays the sound before the amount is worked out.
    /// </summary>
    public virtual void DamageMonster(int _damage, OhGongSKill _OhGongSKill)  // 몬스터 데미제
    {
        DamageEffect();
        DataManager.Instance.playStateManager.dmamageSound.PlaySound(); // 몬스터 사운드
        int gap = 0;
        // While the player's stone skin is on, each listed skill adds a flat 50. Unlisted skills,
        // the Fever skills among them, add 0.
        if (mPlayer.GetStoneSkin()) // 캐릭터의 스톤스킨에 의한 추가 데미지 확인
        {
            switch (_OhGongSKill)
            {
                case OhGongSKill.BrokenAttack:
                    gap = 50;
                    break;
                case OhGongSKill.Cloud:
                    gap = 50;
                    break;
                case OhGongSKill.CopyLeft:
                case OhGongSKill.CopyRight:
                    gap = 50;
                    break;
                case OhGongSKill.SwingArrow:
                    gap = 50;
                    break;
                case OhGongSKill.BagicAttack:
                    gap = 50;
                    break;
                case OhGongSKill.CirticalAttack:
                    gap = 50;
                    break;
            }
        }
        // Fever skills scale off data.hp, the raised maximum. With data.hp 200, FeverLighting
        // removes 150 and FeverSword 100, while FeverFire sets hp to 0 and shows 9999999. Any
        // other skill removes _damage plus the stone-skin bonus, e.g. 30 + 50 = 80.
        switch (_OhGongSKill)
        {
            default:
                mCurrentHp -= _damage + gap;
                HpBarAndDamageFont(_damage + gap);
                break;
            case OhGongSKill.FeverFire: // 몬스터 죽이기
                mCurrentHp = 0;
                HpBarAndDamageFont(9999999);
                break;
            case OhGongSKill.FeverLighting: // 몬스터 3/4 체력 닳음
                mCurrentHp -= (int)(data.hp * 0.75f);
                HpBarAndDamageFont((int)(data.hp * 0.75f));
                break;
            case OhGongSKill.FeverSword: // 몬스터 1/2 체력 닳음
                mCurrentHp -= (int)(data.hp * 0.5f);
                HpBarAndDamageFont((int)(data.hp * 0.5f));
                break;
        }
        
        // Dead is entered only once. A critical hit that does not kill instead jumps the monster
        // over 0.8 s to x = 3.4 when facing −x, or to x = −3.4 when facing +x, then returns it to
        // Move.
        if (mCurrentHp <= 0 && mState != CharacterState.Dead)
        {
            SetState(CharacterState.Dead);
        }
        else if(_OhGongSKill == OhGongSKill.CirticalAttack)
        {
            if (mDir)
            {
                transform.DOJump(new Vector3(3.4f, transform.position.y, transform.position.z), 0.21f, 1, 0.8f).SetEase(Ease.OutQuint);
            }
            else
            {
                transform.DOJump(new Vector3(-3.4f, transform.position.y, transform.position.z), 0.21f, 1, 0.8f).SetEase(Ease.OutQuint);
            }
            // A pattern still waiting from AniEnd would attack from where the hit knocked it.
            CancelInvoke();
            NextMovePattern();
        }

        // Basic and critical hits each add 0.005 to the fever gauge, whether or not they kill.
        if(_OhGongSKill == OhGongSKill.BagicAttack || _OhGongSKill == OhGongSKill.CirticalAttack)
        {
            DataManager.Instance.feverManager.AddGuage(0.005f);
        }
    }

    /// <summary>
    /// Switches between mSlowSpeed, half the rolled speed, and mBaseSpeed, replacing any value set
    /// by SetSpeed.
    /// </summary>
    public void SetSlowSpeed(bool _value) // 슬로우 속도
    {
        if (_value) // 슬로우 몬스터 스피드
        {
            mSpeed = mSlowSpeed;
        }
        else
        {
            mSpeed = mBaseSpeed;
        }
    }

    /// <summary>
    /// Returns the current state, which AniEnd rolls ahead of the next attack.
    /// </summary>
    public CharacterState GetSelectAttack()
    {
        return mState;
    }

    /// <summary>
    /// Freezes all three animators. The pattern methods restore only the two attack animators, so
    /// the move animator keeps speed 0 after this.
    /// </summary>
    protected void StopAnimation()
    {
        mAttack1Animator.speed = 0f;
        mAttack2Animator.speed = 0f;
        mMoveAnimator.speed = 0f;
    }

    /// <summary>
    /// atk1_app is a percentage. With 70, the integer draw 0–99 picks Attack1 for 0–69 and Attack2
    /// for the rest. mState is written directly, without SelectAni.
    /// </summary>
    protected void SelectRandomAttackType()
    {
        if (Random.Range(0, 100) < data.atk1_app) // 몬스터 2가지 스킬 확률 계산
        {
            mState = CharacterState.Attack1;
        }
        else
        {
            mState = CharacterState.Attack2;
        }
    }

    /// <summary>
    /// Unknown types fall through to Short's range.
    /// </summary>
    protected float GetAttack1_Dist() // 스킬 사거리 및 몬스터 원하는 스킬 타입 확인
    {
        switch (attack1_Type)
        {
            default:
            case AttackType.Short:
                return mShortDist;
            case AttackType.Middle:
                return mMiddleDist;
            case AttackType.Long:
                return mLongDist;
        }
    }

    protected float GetAttack2_Dist()
    {
        switch (attack2_Type)
        {
            default:
            case AttackType.Short:
                return mShortDist;
            case AttackType.Middle:
                return mMiddleDist;
            case AttackType.Long:
                return mLongDist;
        }
    }

    /// <summary>
    /// Checks the range for the given type again and enters the attack state only if the player is
    /// inside it; an unlisted type does nothing.
    /// </summary>
    protected void SelectAttackType(AttackType _attackType, CharacterState _characterAttackState)
    {
        switch (_attackType)
        {
            case AttackType.Short:
                if (DistPointToPoint(transform.position, mPlayer.transform.position, mShortDist))
                {
                    SetState(_characterAttackState);
                }
                break;
            case AttackType.Middle:
                if (DistPointToPoint(transform.position, mPlayer.transform.position, mMiddleDist))
                {
                    SetState(_characterAttackState);
                }
                break;
            case AttackType.Long:
                if (DistPointToPoint(transform.position, mPlayer.transform.position, mLongDist))
                {
                    SetState(_characterAttackState);
                }
                break;
        }
    }

    /// <summary>
    /// Acts only when the monster has an HpBar child. It spawns a damage billboard 0.05 below the
    /// bar in z and sets the bar to mCurrentHp / data.hp, e.g. 120 / 200 = 0.6.
    /// </summary>
    public virtual void HpBarAndDamageFont(int _damage, int _addFontSize = 0, bool _bold = false) // 몬스터 위에 허피바와 데미지 출력
    {
        if (mHpBar)
        {
            GameObject go = Instantiate(DataManager.Instance.playStateManager.damageBillBoard);
            go.transform.position = new Vector3(mHpBar.transform.position.x, mHpBar.transform.position.y, mHpBar.transform.position.z - 0.05f);
            go.GetComponent<DamageBillBoard>().Shoot(_damage, _addFontSize, _bold);
            mHpBar.SetHpBar((float)mCurrentHp / (float)data.hp);
        }
    }

    void SelectAni()
    {
        if (mCurrentAni)
        {
            mCurrentAni.SetActive(false);
        }
        // Move, Attack1 and Attack2 each have an object. For Dead, the previous object stays
        // selected and is shown again here until HideModel hides it.
        switch (mState)
        {
            case CharacterState.Move:
                mCurrentAni = moveAni;
                break;
            case CharacterState.Attack1:
                mCurrentAni = attack1Ani;
                break;
            case CharacterState.Attack2:
                mCurrentAni = attack2Ani;
                break;
        }
        mCurrentAni.SetActive(true);
    }

    /// <summary>
    /// Places the hit effect 0.2 toward +x when spawnDir is Left, or toward −x when it is Right,
    /// plus 0.4 up and 0.01 lower in z.
    /// </summary>
    public virtual void DamageEffect()
    {
        GameObject go = Instantiate(DataManager.Instance.skillManager.GetCommonSkillEffect(CommonSKill.Damage));
        if (spawnDir == SpawnDir.Left)
        {
            go.transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y + 0.4f, transform.position.z - 0.01f);
        }
        else
        {
            go.transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y + 0.4f, transform.position.z - 0.01f);
        }
    }

    /// <summary>
    /// Uses the same placement with smaller offsets, and parents the effect to the monster so it
    /// moves and is destroyed along with it.
    /// </summary>
    public virtual void DeadEffect()
    {
        GameObject go = Instantiate(DataManager.Instance.skillManager.GetCommonSkillEffect(CommonSKill.Death));
        if (spawnDir == SpawnDir.Left)
        {
            go.transform.position = new Vector3(transform.position.x + 0.09f, transform.position.y + 0.42f, transform.position.z - 0.01f);
        }
        else
        {
            go.transform.position = new Vector3(transform.position.x - 0.09f, transform.position.y + 0.42f, transform.position.z - 0.01f);
        }
        go.transform.SetParent(transform);
    }

}
