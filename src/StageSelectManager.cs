/*
 * Builds the stage map for the current level. Awake gives every StageIcon in content its global
 * number, level × 100 + index, and a kind from DataManager.itemStage, all locked. It then walks
 * the saved clear list for this level. Each cleared stage gets clearImage and opens its uncleared
 * grid neighbours, one step sideways or five steps up or down, lighting an arrow on each neighbour
 * it opens. With nothing cleared only the first stage opens, and a coroutine sends Escape back to
 * stageSelectLevelState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class StageSelectManager : MonoBehaviour {

    public GameObject content;

    public Sprite activeImage;
    public Sprite clearImage;
    
    /// <summary>
    /// Icons in hierarchy order. The array index is the stage's position within the level, and the
    /// branches below treat it as rows of five.
    /// </summary>
    private StageIcon[] mStageIconList;

    void Awake()
    {
        StageOpen();
        StartCoroutine("CheckEscapeKey");
    }

    /// <summary>
    /// Polls once per frame for the life of this object.
    /// </summary>
    IEnumerator CheckEscapeKey()
    {
        while (true)
        {
            yield return null;
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SingletonBase<DataManager>.Instance.loadingManager.LoadScene("stageSelectLevelState");
            }
        }

    }

    private void StageOpen()
    {
        mStageIconList = content.GetComponentsInChildren<StageIcon>();
        for (int i = 0; i < mStageIconList.Length; i++)
        {
            // Example: icon 5 on level 2 becomes stage 205, with kind (SpecialStage)itemStage[5].
            mStageIconList[i].Init(i + (SingletonBase<DataManager>.Instance.currentLevelStage * 100),(SpecialStage)SingletonBase<DataManager>.Instance.itemStage[i]);
        }

        // Save lists are keyed from 1, so level 2's clears are read under key 3.
        int levelNum = SingletonBase<DataManager>.Instance.currentLevelStage + 1;
        int listCount = SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(levelNum).Count;

        // With an empty list, only icon 0 is opened, by the else branch.
        if (listCount > 0)
        {
            for (int i = 0; i < listCount; i++)
            {
                // Entries are global stage numbers, and % 100 turns them into an icon index, e.g.
                // 207 gives 7.
                int stageNum = SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(levelNum)[i];

                // Level 9 has no stage 1000, so icon 99 is switched off here as well as in
                // StageIcon. This only runs once something on level 9 is cleared.
                if(SingletonBase<DataManager>.Instance.currentLevelStage == 9)
                {
                    mStageIconList[99].gameObject.SetActive(false);
                }

                // The cleared mark comes first. Each GetClear check below stops a cleared
                // neighbour from being redrawn as active, whatever order the list is in.
                mStageIconList[stageNum % 100].SetStage(clearImage);
                // Branches are tried in order, so corners and the first and last rows are caught
                // before the column and interior cases. This one covers the first row's middle,
                // indexes 1 to 3. Index - 5 would be negative, so only left, +5 and right open.
                if (stageNum % 100 == 1 || stageNum % 100 == 2 || stageNum % 100 == 3)
                {
                    // In every branch the neighbour at index - 1 gets its right arrow, + 1 its
                    // left arrow, + 5 its top arrow and - 5 its bottom arrow.
                    if (!mStageIconList[stageNum % 100 - 1].GetClear(levelNum, stageNum - 1))
                    {
                        mStageIconList[stageNum % 100 - 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 1].SetRightArrow();
                    }
                    if (!mStageIconList[stageNum % 100 + 5].GetClear(levelNum, stageNum + 5))
                    {
                        mStageIconList[stageNum % 100 + 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 5].SetTopArrow();
                    }
                    if (!mStageIconList[stageNum % 100 + 1].GetClear(levelNum, stageNum + 1))
                    {
                        mStageIconList[stageNum % 100 + 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 1].SetLeftArrow();
                    }
                }
                else if (stageNum % 100 == mStageIconList.Length - 2 || stageNum % 100 == mStageIconList.Length - 3 || stageNum % 100 == mStageIconList.Length - 4)
                {
                    // Covers the last row's middle, 96 to 98 with 100 icons, which has no + 5
                    // neighbour. Example: level 9 stage 998 opens 997, 993 and 999, and icon 99
                    // then hides itself again in StageIcon.SetStage.
                    if (!mStageIconList[stageNum % 100 - 1].GetClear(levelNum, stageNum - 1))
                    {
                        mStageIconList[stageNum % 100 - 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 1].SetRightArrow();
                    }
                    if (!mStageIconList[stageNum % 100 - 5].GetClear(levelNum, stageNum - 5))
                    {
                        mStageIconList[stageNum % 100 - 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 5].SetBottomArrow();
                    }
                    if (!mStageIconList[stageNum % 100 + 1].GetClear(levelNum, stageNum + 1))
                    {
                        mStageIconList[stageNum % 100 + 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 1].SetLeftArrow();
                    }
                }
                else if (stageNum % 100 == 0)
                {
                    // First icon, which opens only indexes 1 and 5.
                    if (!mStageIconList[stageNum % 100 + 1].GetClear(levelNum, stageNum + 1))
                    {
                        mStageIconList[stageNum % 100 + 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 1].SetLeftArrow();
                    }
                    if (!mStageIconList[stageNum % 100 + 5].GetClear(levelNum, stageNum + 5))
                    {
                        mStageIconList[stageNum % 100 + 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 5].SetTopArrow();
                    }
                }
                else if (stageNum % 100 == 4)
                {
                    // End of the first row, which opens indexes 3 and 9.
                    if (!mStageIconList[stageNum % 100 - 1].GetClear(levelNum, stageNum - 1))
                    {
                        mStageIconList[stageNum % 100 - 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 1].SetRightArrow();
                    }
                    if (!mStageIconList[stageNum % 100 + 5].GetClear(levelNum, stageNum + 5))
                    {
                        mStageIconList[stageNum % 100 + 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 5].SetTopArrow();
                    }
                }
                else if (stageNum % 100 == mStageIconList.Length - 5)
                {
                    // Start of the last row, index 95 with 100 icons, which opens 96 and 90.
                    if (!mStageIconList[stageNum % 100 + 1].GetClear(levelNum, stageNum + 1))
                    {
                        mStageIconList[stageNum % 100 + 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 1].SetLeftArrow();
                    }
                    if (!mStageIconList[stageNum % 100 - 5].GetClear(levelNum, stageNum - 5))
                    {
                        mStageIconList[stageNum % 100 - 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 5].SetBottomArrow();
                    }
                }
                else if (stageNum % 100 == mStageIconList.Length - 1)
                {
                    // Last icon, index 99 with 100 icons, which opens 98 and 94.
                    if (!mStageIconList[stageNum % 100 - 1].GetClear(levelNum, stageNum - 1))
                    {
                        mStageIconList[stageNum % 100 - 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 1].SetRightArrow();
                    }
                    if (!mStageIconList[stageNum % 100 - 5].GetClear(levelNum, stageNum - 5))
                    {
                        mStageIconList[stageNum % 100 - 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 5].SetBottomArrow();
                    }
                }
                else if (stageNum % 100 % 5 == 0)
                {
                    // Left column with no left neighbour, e.g. index 10 opens 11, 15 and 5.
                    if (!mStageIconList[stageNum % 100 + 1].GetClear(levelNum, stageNum + 1))
                    {
                        mStageIconList[stageNum % 100 + 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 1].SetLeftArrow();
                    }
                    if (!mStageIconList[stageNum % 100 + 5].GetClear(levelNum, stageNum + 5))
                    {
                        mStageIconList[stageNum % 100 + 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 5].SetTopArrow();
                    }
                    if (!mStageIconList[stageNum % 100 - 5].GetClear(levelNum, stageNum - 5))
                    {
                        mStageIconList[stageNum % 100 - 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 5].SetBottomArrow();
                    }
                }
                else if (stageNum % 100 == 0 || (stageNum % 100 + 1) % 5 == 0)
                {
                    // Right column, where index + 1 is a multiple of five, e.g. index 9 opens 8,
                    // 14 and 4.
                    if (!mStageIconList[stageNum % 100 - 1].GetClear(levelNum, stageNum - 1))
                    {
                        mStageIconList[stageNum % 100 - 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 1].SetRightArrow();
                    }
                    if (!mStageIconList[stageNum % 100 + 5].GetClear(levelNum, stageNum + 5))
                    {
                        mStageIconList[stageNum % 100 + 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 5].SetTopArrow();
                    }
                    if (!mStageIconList[stageNum % 100 - 5].GetClear(levelNum, stageNum - 5))
                    {
                        mStageIconList[stageNum % 100 - 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 5].SetBottomArrow();
                    }
                }
                else
                {
                    // Interior, e.g. stage 207 on level 2 (index 7, levelNum 3). It checks
                    // GetClear(3, 208), (3, 206), (3, 212) and (3, 202) and opens each stage not
                    // yet cleared.
                    if (!mStageIconList[stageNum % 100 + 1].GetClear(levelNum, stageNum + 1))
                    {
                        mStageIconList[stageNum % 100 + 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 1].SetLeftArrow();
                    }
                    if (!mStageIconList[stageNum % 100 - 1].GetClear(levelNum, stageNum - 1))
                    {
                        mStageIconList[stageNum % 100 - 1].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 1].SetRightArrow();
                    }
                    if (!mStageIconList[stageNum % 100 + 5].GetClear(levelNum, stageNum + 5))
                    {
                        mStageIconList[stageNum % 100 + 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 + 5].SetTopArrow();
                    }
                    if (!mStageIconList[stageNum % 100 - 5].GetClear(levelNum, stageNum - 5))
                    {
                        mStageIconList[stageNum % 100 - 5].SetStage(activeImage);
                        mStageIconList[stageNum % 100 - 5].SetBottomArrow();
                    }
                }
            }
        }
        else
        {
            // A fresh level opens icon 0 only, with no arrows.
            mStageIconList[0].SetStage(activeImage);
        }

    }
}
