/*
 * Drives one stage button on the stage map. Init records the global stage number and kind, locks
 * the button and shows the floor number. SetStage later unlocks it with a sprite, and the arrow
 * setters light paths between neighbouring stages. Item and boss stages draw themselves in
 * IsSpecialStage from the saved special-stage list. On level 9 the icon whose number ends in 99 is
 * hidden, and LoadScene writes the chosen stage into DataManager before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StageIcon : MonoBehaviour {
    
	public int stageNum;
    public Image leftArrow, rightArrow, topArrow, bottomArrow;
    public Text floorNum;
    public SpecialStage specialStage;
    public Sprite itemStageImg1;
    public Sprite itemStageImg2;
    public Sprite itemStageImg3;
    public Sprite bossStageImg1;
    public Sprite bossStageImg2;
    public Sprite bossStageImg3;

    /// <summary>
    /// Fetched in Init, so every method that touches the button needs Init to have run first.
    /// </summary>
    private Button mStageBtn;

    public void Init(int _stageNum, SpecialStage _specialStage)
    {
        specialStage = _specialStage;
        mStageBtn = GetComponent<Button>();
        stageNum = _stageNum;
        // Locking first also clears all four arrows, so the icon starts with no paths shown.
        ActiveButton(false);
        // Item and boss stages get their sprite and text from IsSpecialStage, which sees the
        // button disabled here. Plain stages show a 1-based number, so stage 0 reads 1 and stage
        // 205 reads 206.
        if(!IsSpecialStage())
            floorNum.text = Convert.ToString(stageNum + 1);

        // Level 9 spans stages 900 to 999, so stageNum 999 (999 % 100 = 99) would read 1000 and is
        // switched off instead.
        if (SingletonBase<DataManager>.Instance.currentLevelStage == 9)
        {
            if(stageNum % 100 == 99)
            {
                ActiveButton(false);
                gameObject.SetActive(false);
            }
        }
    }

    public void SetStage(Sprite _image)
    {
        // Unlocking before IsSpecialStage matters: with the button enabled, an uncleared special
        // stage gets its first sprite instead of the third.
        ActiveButton(true);
        // Special stages keep the sprite IsSpecialStage chose and ignore _image.
        if (!IsSpecialStage())
            mStageBtn.GetComponent<Image>().sprite = _image;

        // Re-applied after ActiveButton(true) above so the level 9 icon ending in 99 stays
        // disabled and hidden even when a neighbour opens it.
        if (SingletonBase<DataManager>.Instance.currentLevelStage == 9)
        {
            if (stageNum % 100 == 99)
            {
                ActiveButton(false);
                gameObject.SetActive(false);
            }
        }
    }

    public void SetLeftArrow()
    {
        leftArrow.enabled = true;
    }

    public void SetRightArrow()
    {
        rightArrow.enabled = true;
    }

    public void SetTopArrow()
    {
        topArrow.enabled = true;
    }

    public void SetBottomArrow()
    {
        bottomArrow.enabled = true;
    }

    /// <summary>
    /// Called through ActiveButton(false), so a locked stage shows no paths.
    /// </summary>
    public void disableArrow()
    {
        leftArrow.enabled = false;
        rightArrow.enabled = false;
        topArrow.enabled = false;
        bottomArrow.enabled = false;
    }

    /// <summary>
    /// Ignores this icon's own stageNum and tests whether _targetIdx is in the saved clear list for
    /// _levelNum. An empty list returns false.
    /// </summary>
    public bool GetClear(int _levelNum, int _targetIdx)
    {
        foreach (int stage in SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(_levelNum))
        {
            if (stage == _targetIdx)
                return true;
        }

        return false;
    }

    public void LoadScene(string _name)
    {
        // Clicks on locked stages do nothing.
        if (mStageBtn.enabled)
        {
            SingletonBase<DataManager>.Instance.currentStage = stageNum;
            // bossStage is written on both branches so a flag left by an earlier boss stage is
            // cleared.
            if(specialStage == SpecialStage.Boss)
            {
                SingletonBase<DataManager>.Instance.bossStage = true;
            }
            else
            {
                SingletonBase<DataManager>.Instance.bossStage = false;
            }
            SingletonBase<DataManager>.Instance.loadingManager.LoadScene(_name);
        }
        
    }

    /// <summary>
    /// Returns false for plain stages without touching the button. Otherwise it returns true after
    /// drawing the stage. A stage found in the saved special-stage list gets the second sprite and
    /// its 1-based number. One not in the list gets the first sprite if enabled, the third if
    /// locked, and blank text.
    /// </summary>
    public bool IsSpecialStage()
    {
        // Both flags start true, meaning not found in the saved list. The loop clears only the
        // flag matching this stage's kind.
        bool isItem = true;
        bool isBoss = true;
        if (specialStage == SpecialStage.Item || specialStage == SpecialStage.Boss)
        {
            for (int i = 0; i < SingletonBase<DataManager>.Instance.savePlayerData.getSpecialStageList.Count; i++)
            {
                // Entries are cast to int and compared with the global stage number, e.g. 205 for
                // icon 5 on level 2.
                if ((int)SingletonBase<DataManager>.Instance.savePlayerData.getSpecialStageList[i] == stageNum && specialStage == SpecialStage.Boss)
                {
                    isBoss = false;
                    break;
                }
                else if ((int)SingletonBase<DataManager>.Instance.savePlayerData.getSpecialStageList[i] == stageNum && specialStage == SpecialStage.Item)
                {
                    isItem = false;
                    break;
                }

            }

            if (specialStage == SpecialStage.Boss)
            {
                if (isBoss)
                {
                    if (mStageBtn.enabled)
                        mStageBtn.GetComponent<Image>().sprite = bossStageImg1;
                    else
                        mStageBtn.GetComponent<Image>().sprite = bossStageImg3;

                    // The special sprite stands in for the number, so the text is blanked.
                    floorNum.text = string.Empty;

                    return true;
                }
                else
                {
                    mStageBtn.GetComponent<Image>().sprite = bossStageImg2;
                    floorNum.text = Convert.ToString(stageNum + 1);

                    return true;
                }
            }
            else if(specialStage == SpecialStage.Item)
            {
                if (isItem)
                {
                    if (mStageBtn.enabled)
                        mStageBtn.GetComponent<Image>().sprite = itemStageImg1;
                    else
                        mStageBtn.GetComponent<Image>().sprite = itemStageImg3;

                    floorNum.text = string.Empty;

                    return true;
                }
                else
                {
                    mStageBtn.GetComponent<Image>().sprite = itemStageImg2;
                    floorNum.text = Convert.ToString(stageNum + 1);

                    return true;
                }
            }
                
        }

        return false;
    }

    /// <summary>
    /// Locking also hides every arrow. Unlocking makes the button image a raycast target but leaves
    /// the arrows as they are.
    /// </summary>
    private void ActiveButton(bool _value)
    {
        mStageBtn.enabled = _value;
        if (!_value)
            disableArrow();
        else
            mStageBtn.GetComponent<Image>().raycastTarget = true;
    }
}
