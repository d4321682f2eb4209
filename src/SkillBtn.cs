/*
 * Drives one skill button: btnName picks which of five skills it fires and which cooldown and
 * timing values it reads from the player held by DataManager's playStateManager. A press, when
 * input is allowed, fires the skill, clears the shared inputKeyAble flag and starts a cooldown
 * coroutine. The coroutine locks the button, waits the skill's action time, allows input again,
 * waits any remaining duration, then drains the cooldown fill over mCoolTime seconds before
 * unlocking. coolTimeImg.fillAmount doubles as the button's state: zero means ready.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 스킬 버튼을 제어하는 스크립트
/// </summary>
public class SkillBtn : MonoBehaviour
{
    /// <summary>
    /// Must be exactly "Skill1" to "Skill5"; any other value matches no branch, so the button fires
    /// nothing.
    /// </summary>
    public string btnName;		//각각의 스킬 이름
    public Button button;
    public Image coolTimeImg;   //쿨타임 이미지
    public Image readyImg;		//활성화 이미지
    public Text coolTimeText;           //쿨타임 텍스트
    /// <summary>
    /// Cooldown length in seconds, read once in Awake; later changes to the player data do not
    /// reach it.
    /// </summary>
    float mCoolTime;//쿨타임in

    //이 버튼이 활성화 되는 레벨
    public int unLockLevel;

    public SoundPlay btnSound;

    void Awake()
    {
        coolTimeImg.fillAmount = 0.0f;

        coolTimeText.gameObject.SetActive(false);

        if (btnName == "Skill1")
        {
            mCoolTime = SingletonBase<DataManager>.Instance.playStateManager.player.data.skill1_cool;
        }
        else if (btnName == "Skill2")
        {
            mCoolTime = SingletonBase<DataManager>.Instance.playStateManager.player.data.skill2_cool;
        }
        else if (btnName == "Skill3")
        {
            mCoolTime = SingletonBase<DataManager>.Instance.playStateManager.player.data.skill3_cool;
        }
        else if (btnName == "Skill4")
        {
            mCoolTime = SingletonBase<DataManager>.Instance.playStateManager.player.data.skill4_cool;
        }
        else if (btnName == "Skill5")
        {
            mCoolTime = SingletonBase<DataManager>.Instance.playStateManager.player.data.skill5_cool;
        }

        //활성화 레벨보다 낮으면 버튼 비활성화 상태
        if (unLockLevel > SingletonBase<DataManager>.Instance.savePlayerData.level)
        {
            // The unlock level is compared with the saved level only here in Awake and is not
            // checked again.
            readyImg.enabled = false;
            button.interactable = false;
        }
    }
    public void ButtonDown()
    {
        // The sound plays whenever input is allowed, even when UseSkill then refuses because the
        // player is dead or a cooldown is running.
        if (SingletonBase<DataManager>.Instance.playStateManager.inputKeyAble)
        {
            UseSkill();
            btnSound.PlaySound();
        }
    }
    //스킬 버튼 사용
    public void UseSkill()
    {
        // A non-zero fill means a cooldown is in progress, which blocks another use.
        if (SingletonBase<DataManager>.Instance.playStateManager.player.IsDead() == false && coolTimeImg.fillAmount == 0.0f)
        {
            if (btnName == "Skill1")
            {
                SingletonBase<DataManager>.Instance.playStateManager.Skill1Button();
            }
            else if (btnName == "Skill2")
            {
                SingletonBase<DataManager>.Instance.playStateManager.Skill2Button();
            }
            else if (btnName == "Skill3")
            {
                SingletonBase<DataManager>.Instance.playStateManager.Skill3Button();
            }
            else if (btnName == "Skill4")
            {
                SingletonBase<DataManager>.Instance.playStateManager.Skill4Button();
            }
            else if (btnName == "Skill5")
            {
                SingletonBase<DataManager>.Instance.playStateManager.Skill5Button();
            }

            // inputKeyAble lives on playStateManager, so this blocks every button that checks it,
            // not just this one, until the coroutine sets it back.
            SingletonBase<DataManager>.Instance.playStateManager.inputKeyAble = false;

            StartCoroutine("SkillCoolTime");
        }
    }
    //스킬 쿨타임
    IEnumerator SkillCoolTime()
    {
        //쿨타임 텍스트 보여줌
        coolTimeText.gameObject.SetActive(true);

        // Setting the fill to 1 at once makes the check in UseSkill fail through all the waits
        // below.
        coolTimeImg.fillAmount = 1.0f;

        //버튼 비활성화
        button.interactable = false;
        readyImg.enabled = false;

        //다른 종류이면서 특정시간 가능한 스킬
        if (btnName == "Skill2")
        {
            // Skills 2 to 5 keep input blocked for their action time; Skill1 skips this wait, so
            // input returns straight away.
            yield return new WaitForSeconds(SingletonBase<DataManager>.Instance.playStateManager.player.skiil2Time);
        }
        else if (btnName == "Skill3")
        {
            yield return new WaitForSeconds(SingletonBase<DataManager>.Instance.playStateManager.player.skiil3Time);
        }
        else if (btnName == "Skill4")
        {
            yield return new WaitForSeconds(SingletonBase<DataManager>.Instance.playStateManager.player.skiil4Time);
        }
        else if (btnName == "Skill5")
        {
            yield return new WaitForSeconds(SingletonBase<DataManager>.Instance.playStateManager.player.skiil5Time);
        }


        //스킬 키 다시 사용 가능
        SingletonBase<DataManager>.Instance.playStateManager.inputKeyAble = true;

        //다른 종류이면서 지속시간  있는 스킬
        if (btnName == "Skill1")
        {
            yield return new WaitForSeconds(SingletonBase<DataManager>.Instance.playStateManager.player.data.skill1_time);
        }
        else if (btnName == "Skill4")
        {
            // Subtracting the time already waited makes Skill4's countdown start skill4_time after
            // the press. With skill4_time 5 and skiil4Time 2, input returns at 2 s and the
            // countdown starts at 5 s.
            yield return new WaitForSeconds(SingletonBase<DataManager>.Instance.playStateManager.player.data.skill4_time - SingletonBase<DataManager>.Instance.playStateManager.player.skiil4Time);
        }



        while (coolTimeImg.fillAmount != 0.0f)
        {
            yield return null;


            // Unity clamps Image.fillAmount to 0..1, so the last step lands exactly on 0 and ends
            // the loop. With mCoolTime 10 the fill empties in about 10 seconds.
            coolTimeImg.fillAmount -= Time.deltaTime / mCoolTime;

            float leftTime = coolTimeImg.fillAmount * mCoolTime;
            // Above one second whole seconds are shown, so 3.6 becomes "4"; below it one decimal
            // is shown, for example "0.4".
            if (leftTime > 1)
            {
                coolTimeText.text = string.Format("{0:0}", leftTime);
            }
            else
            {
                coolTimeText.text = string.Format("{0:0.0}", leftTime);
            }
        }

        coolTimeText.gameObject.SetActive(false);
        coolTimeText.text = "Active";
        //버튼 재활성화
        button.interactable = true;
        readyImg.enabled = true;
    }

    public void ResetButton()
    {
        // Zeroing the fill lets UseSkill pass again and makes a running cooldown loop end at its
        // next check, which re-enables the button.
        coolTimeImg.fillAmount = 0.0f;
    }
}
