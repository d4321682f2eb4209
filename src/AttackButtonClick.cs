/*
 * Handles a left or right attack button. While the player is alive and input is allowed, a press
 * disables the button for the player's attack-speed interval, then sends either a defend or a left
 * or right attack to the play state manager. In the defend case it first clears the pending
 * cooldowns on both linked buttons, so they can be used at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackButtonClick : MonoBehaviour
{

    public string btnName;

    public Button targetButton;

    /// <summary>
    /// The two buttons whose cooldown a defend press cancels.
    /// </summary>
    public AttackButtonClick lTargetButton;
    public AttackButtonClick rTargetButton;

    public SoundPlay btnSound;


    #region UI버튼용 함수들
    public void ButtonDown()
	{
        if ((SingletonBase<DataManager>.Instance.playStateManager.player.IsDead() == false) && SingletonBase<DataManager>.Instance.playStateManager.inputKeyAble)
        {

            //어택할땐 버튼을 꺼준다.
            targetButton.interactable = false;

            //일정시간이 지나면 어택 기능을 다시 활성화 한다.
            Invoke("ReSetButton", SingletonBase<DataManager>.Instance.playStateManager.player.AttackSpeed());

            //디펜스 기능을 체크. / 디펜스 기능이면 다른 버튼의 Invoke 기능을 취소해 준다.
            if (SingletonBase<DataManager>.Instance.playStateManager.IsDeffendKey())
            {

                lTargetButton.ReSetButtonOfDeffend();
                rTargetButton.ReSetButtonOfDeffend();

                SingletonBase<DataManager>.Instance.playStateManager.Deffend();
            }
            //Left인지 Right인지 체크해준다.
            else if (btnName == "Left")
            {
                btnSound.PlaySound();
                SingletonBase<DataManager>.Instance.playStateManager.LAtkButton();
            }
            else
            {
                btnSound.PlaySound();
                SingletonBase<DataManager>.Instance.playStateManager.RAtkButton();
            }
        }
    }

    public void ReSetButtonOfDeffend()
    {
        // Cancelling first stops an earlier pending ReSetButton from firing later; the button is
        // then enabled straight away.
        CancelInvoke("ReSetButton");
        targetButton.interactable = true;
    }

    public void ReSetButton()
    {
        targetButton.interactable = true;
    }
    #endregion
}
