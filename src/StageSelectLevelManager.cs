/*
 * Builds the level-select screen from save data. Awake sets up all ten level icons with their
 * clear counts and unlocks each level that follows a fully cleared one. It always unlocks level 0,
 * then starts a coroutine that sends Escape back to the characterState scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class StageSelectLevelManager : MonoBehaviour {

    public GameObject content;

    public Sprite activeImage;
    public Sprite lookImage;
    public Sprite bossImage;

    private StageLevelIcon[] mStageLevelIconList;

    void Awake()
    {
        // Every Init must run before any StageOpen, because Init locks its icon and would undo an
        // unlock made earlier in the same loop.
        for (int i = 0; i < 10; i++)
        {
            StageInit(i);
        }
        for (int i = 0; i < 10; i++)
        {
            StageOpen(i);
        }
        mStageLevelIconList[0].SetStage(activeImage);
        StartCoroutine("CheckEscapeKey");
    }

    IEnumerator CheckEscapeKey()
    {
        while (true)
        {
            yield return null;
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SingletonBase<DataManager>.Instance.loadingManager.LoadScene("characterState");
            }
        }

    }

    private void StageInit(int _stageNum)
    {
        // Re-read on every call. Indexes 0 to 9 are used.
        mStageLevelIconList = content.GetComponentsInChildren<StageLevelIcon>();

        // Save lists are keyed from 1, so level 0's clears are read under key 1.
        int clearCount = SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(_stageNum + 1).Count;

        // A full list of 100 is shown as 99 on level 9, whose block holds 99 stages.
        if(clearCount != 100)
        {
            mStageLevelIconList[_stageNum].Init(_stageNum, clearCount);
        }
        else
        {
            if(_stageNum<9)
                mStageLevelIconList[_stageNum].Init(_stageNum, 100);
            else
                mStageLevelIconList[_stageNum].Init(_stageNum, 99);
        }


    }

    private void StageOpen(int _stageNum)
    {
        List<int> stageIndex = SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(_stageNum + 1);
        
        // Only exactly 100 clears unlock the next level, e.g. 100 entries under key 3 (level 2)
        // unlock the icon at index 3.
        if (stageIndex.Count == 100)
        {
            mStageLevelIconList[_stageNum + 1].SetStage(activeImage);
        }
           
    }
}
