/*
 * Runs the fever gauge and its random bonus. AddGuage fills the bar and the saved feverGuage
 * together, and the first call after the bar is full starts ActiveFerver. That coroutine locks the
 * gauge, cycles the icons until SelectFever fires after mTimer, shows a random pick and hands it
 * to UseFerver, which applies the effect. Invoke then chains OffFever and ResetUI, which hide the
 * UI, zero the gauge and unlock it; at a time scale of 1 the lock lasts about 4.25 s (1.5 + 0.75 +
 * 1 + 1).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 피버 상태 관리
/// </summary>
public class FeverManager : MonoBehaviour
{
    public Image gaugeBar;
    public Image whiteGaugeBar;
    public Image selectFeverImg;
    public Image backGround;
    public Image shineBackGroundImg;
    public Transform shineBackGroundTransform;

    public SkillBtn Skill1;
    public SkillBtn Skill2;
    public SkillBtn Skill3;
    public SkillBtn Skill4;
    public SkillBtn Skill5;

    public List<Sprite> feverIconList;
    public List<GameObject> feverSkillList;

    /// <summary>
    /// Gauge color captured in Awake and put back by ResetUI.
    /// </summary>
    private Color mRecoveryColor;
    /// <summary>
    /// True while the icons cycle; SelectFever clears it to end that loop.
    /// </summary>
    private bool mSelectFerver;
    /// <summary>
    /// Gate for AddGuage: false from the fever start until ResetUI, so no gain is stored and no
    /// second fever starts in between.
    /// </summary>
    private bool mAttackAble;
    private float mFadeTime = 1f;
    /// <summary>
    /// Seconds of icon cycling before the chosen result is shown.
    /// </summary>
    private float mTimer = 1.5f;

    public void Awake()
    {
        SetUi(false);
        if (gaugeBar)
        {
            mRecoveryColor = gaugeBar.color;
            // Starts the bar at the saved value rather than empty.
            gaugeBar.fillAmount = SingletonBase<DataManager>.Instance.savePlayerData.feverGuage;
        }
        if (selectFeverImg)
        {
            // A zero duration sets the scale at once; ActiveFerver later shrinks it to 1 for the
            // pop-in.
            selectFeverImg.GetComponent<Transform>().DOScale(1.8f, 0);
        }
        if (backGround)
        {
            backGround.GetComponent<Transform>().DOScale(1.8f, 0);
        }

        mAttackAble = true;
    }

    /// <summary>
    /// 전역 게이지 추가
    /// </summary>
    public void AddGuage(float _num)
    {
        if (mAttackAble)
        {
            // Reaching 1 does not start the fever; only the next call does. Image.fillAmount
            // clamps to 0..1 while feverGuage does not, so 0.9 + 0.3 shows a full bar but saves
            // 1.2.
            if (gaugeBar.fillAmount >= 1)
            {
                StartCoroutine("ActiveFerver");
            }
            else
            {
                SingletonBase<DataManager>.Instance.savePlayerData.feverGuage += _num;
                gaugeBar.fillAmount += _num;
            }
        }
    }

    /// <summary>
    /// 피버 활성화
    /// </summary>
    IEnumerator ActiveFerver()
    {
        // Random.Range with ints excludes the maximum, so this is a valid icon index. UseFerver
        // casts the same number to FeverID, so the icon order has to follow FeverID.
        int _selectFever = UnityEngine.Random.Range(0, feverIconList.Count);
        int _iconIndex = 0;
        mSelectFerver = true;
        mAttackAble = false;

        SetUi(true);

        Invoke("SelectFever", mTimer);

        int _brightSecond = 3;
        // The white bar blinks for about 3.5 s: white now, clear at 0.5 s, white at 1 s and so on,
        // ending clear at 3.5 s; each change is a 0.5 s tween.
        SetWhiteColor();

        for (int i = 0; i < _brightSecond; i++)
        {
            Invoke("SetZeroColor", i + 0.5f);
            Invoke("SetWhiteColor", i + 1f);
        }

        Invoke("SetZeroColor", _brightSecond + 0.5f);

        selectFeverImg.GetComponent<Transform>().DOScale(1f, 0.5f).SetEase(Ease.InOutElastic);
        backGround.GetComponent<Transform>().DOScale(1f, 0.5f).SetEase(Ease.InOutElastic);

        shineBackGroundImg.DOFade(1f, mFadeTime);

        // Two full turns over 7 s, added to the current world rotation.
        shineBackGroundTransform.DORotate(new Vector3(0f, 0f, -720f),7f, RotateMode.WorldAxisAdd).SetEase(Ease.Flash);

        while (mSelectFerver)
        {
            yield return null;

            // Moves to the next icon each frame and wraps to 0 after the last.
            if (_iconIndex < feverIconList.Count - 1)
            {
                selectFeverImg.sprite = feverIconList[++_iconIndex];
            }
            else
            {
                _iconIndex = 0;
                selectFeverImg.sprite = feverIconList[_iconIndex];
            }
        }

        // The frame loop stops on whatever icon it reached, so the chosen one is set here.
        selectFeverImg.sprite = feverIconList[_selectFever];

        StartCoroutine(UseFerver(_selectFever));
    }

    void SetWhiteColor()
    {
        whiteGaugeBar.DOColor(new Color(1, 1, 1, 1), 0.5f);
    }
    void SetZeroColor()
    {
        whiteGaugeBar.DOColor(new Color(1, 1, 1, 0), 0.5f);
    }

    IEnumerator UseFerver(int _num)
    {
        yield return new WaitForSeconds(0.75f);

        FeverID _select = (FeverID)_num;

        switch (_select)
        {
            case FeverID.Heal:
                SingletonBase<DataManager>.Instance.playStateManager.player.Heal();
                break;
            case FeverID.Shield:
                SingletonBase<DataManager>.Instance.playStateManager.player.Shield();
                break;
            case FeverID.Fire:
                {
                    // Fire uses the third prefab, 4 units above the player, destroyed after 3 s.
                    // Lighting uses the first prefab at the left spawn point and is not destroyed
                    // here. Sword uses the second.
                    GameObject _skill = Instantiate(feverSkillList[2]) as GameObject;
                    Vector3 _playerPos = SingletonBase<DataManager>.Instance.playStateManager.player.transform.position;

                    _skill.transform.position = new Vector3(_playerPos.x, _playerPos.y + 4f, -0.1f);
                    Destroy(_skill, 3f);
                    break;
                }
            case FeverID.Lighting:
                {
                    GameObject _skill = Instantiate(feverSkillList[0]) as GameObject;
                    Vector3 _spawnPos = SingletonBase<DataManager>.Instance.playStateManager.leftSpawnPoint.position;

                    _skill.transform.position = new Vector3(_spawnPos.x, _spawnPos.y + 2.2f, -0.1f);
                    break;
                }
            case FeverID.Sword:
                StartCoroutine("FeverSword");
                break;
            case FeverID.Bright:
                Skill1.ResetButton();
                Skill2.ResetButton();
                Skill3.ResetButton();
                Skill4.ResetButton();
                Skill5.ResetButton();
                break;
            // Boomb applies nothing, but the fever still ends through OffFever below.
            case FeverID.Boomb:
                break;
        }

        Invoke("OffFever", 1f);
    }

    /// <summary>
    /// 피버 스킬 아이템 검강
    /// </summary>
    IEnumerator FeverSword()
    {
        // Three pairs, 0.17 s apart, placed 1, 2 and then 3 units to either side of this manager
        // and 3 above it; each object lives 0.67 s.
        FeverSwordEffect(0.67f, 1f);
        yield return new WaitForSeconds(0.17f);
        FeverSwordEffect(0.67f, 2f);
        yield return new WaitForSeconds(0.17f);
        FeverSwordEffect(0.67f, 3f);
    }

    void FeverSwordEffect(float _distroyTime, float _xPos)
    {
        GameObject _objRight = Instantiate(feverSkillList[1]) as GameObject;
        _objRight.transform.position = new Vector3(transform.position.x + _xPos, transform.position.y + 3f, transform.position.z - 0.01f);
        Destroy(_objRight, _distroyTime);

        GameObject _objLeft = Instantiate(feverSkillList[1]) as GameObject;
        _objLeft.transform.position = new Vector3(transform.position.x - _xPos, transform.position.y + 3f, transform.position.z - 0.1f);
        Destroy(_objLeft, _distroyTime);
    }

    void SelectFever()
    {
        mSelectFerver = false;
    }

    void SetUi(bool _value)
    {
        if (shineBackGroundImg)
        {
            shineBackGroundImg.enabled = _value;
        }
        if (selectFeverImg)
        {
            selectFeverImg.enabled = _value;
        }
        if (backGround)
        {
            backGround.enabled = _value;
        }
    }

    void OffFever()
    {
        if (shineBackGroundImg)
        {
            shineBackGroundImg.DOFade(0, mFadeTime);
        }
        Invoke("ResetUI", 1f);
    }

    void ResetUI()
    {
        if (selectFeverImg)
        {
            selectFeverImg.GetComponent<Transform>().DOScale(1.8f, 0);
            selectFeverImg.enabled = false;
        }
        if (backGround)
        {
            backGround.GetComponent<Transform>().DOScale(1.8f, 0);
            backGround.enabled = false;
        }
        if (shineBackGroundImg)
        {
            shineBackGroundImg.enabled = false;
        }
        mAttackAble = true;

        // Zeroes both the saved value and the bar, so the next fever starts from empty.
        if (gaugeBar)
        {
            gaugeBar.color = mRecoveryColor;
            SingletonBase<DataManager>.Instance.savePlayerData.feverGuage = 0;
            gaugeBar.fillAmount = 0;
        }
    }
}
