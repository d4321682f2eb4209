/*
 * One button on the level-select screen, covering a block of stages. Init labels the range and the
 * clear count and starts locked. SetStage unlocks it with a sprite, and LoadScene stores the level
 * in DataManager before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StageLevelIcon : MonoBehaviour {

    public int stageNum;
    public Image riotImage;
    public Text stageNameText;
    public Text floorNumText;
    public Button stageBtn;
    public Image stageImage;

    public void Init(int _stageNum,int _clearCount)
    {
        stageNum = _stageNum;
        // Level 9 ends at 999, so it reads STAGE 901 - 999 with a total of /99. Other levels use
        // blocks of 100, e.g. level 3 reads STAGE 301 - 400.
        if(_stageNum==9)
            stageNameText.text = "STAGE 901 - 999";
        else
            stageNameText.text = "STAGE " + Convert.ToString(stageNum * 100 + 1) + " - " + Convert.ToString(stageNum * 100 + 100);

        if(_stageNum == 9)
            floorNumText.text = Convert.ToString(_clearCount) + "/99";
        else
            floorNumText.text = Convert.ToString(_clearCount) + "/100";

        ActiveButton(false);
    }

    public void SetStage(Sprite _image)
    {
        ActiveButton(true);
        stageBtn.GetComponent<Image>().sprite = _image;
       
    }

    /// <summary>
    /// Looks for this icon's own stageNum in the saved list for _stageNum. An empty list returns
    /// false.
    /// </summary>
    public bool GetClear(int _stageNum)
    {
        foreach (int stage in SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(_stageNum))
        {
            if (stage == stageNum)
                return true;
        }

        return false;
    }

    public void LoadScene(string _name)
    {
        SingletonBase<DataManager>.Instance.currentLevelStage = stageNum;
        SingletonBase<DataManager>.Instance.loadingManager.LoadScene(_name);
    }

    /// <summary>
    /// Locks or unlocks four things together: raycasts on the image, the decoration image, button
    /// interaction and the count text.
    /// </summary>
    private void ActiveButton(bool _value)
    {
        stageImage.raycastTarget = _value;
        riotImage.enabled = _value;
        stageBtn.interactable = _value;
        floorNumText.enabled = _value;
    }
}
