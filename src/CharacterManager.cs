/*
 * Drives the character screen. On Awake it converts stored level points into levels, shows the
 * level gauge, the coin count and which skill icons are unlocked, and starts polling for Escape.
 * Buttons switch between the status and items tabs, request ads and leave the scene. Leaving goes
 * through LoadScene, which saves player data first, including the level changes made here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterManager : MonoBehaviour
{
    public GameObject statusWindow;
    public GameObject itemsWindow;

    public Button statusButton;
    public Button itemsButton;

    public Sprite statusImage;
    public Sprite itemsImage;

    public Sprite unStatusImage;
    public Sprite unItemsImage;

    public Text levelText;
    public Image lvPointGuage;

    public Text coinText;

    public Image skill1;
    public Image skill2;
    public Image skill3;
    public Image skill4;
    public Image skill5;

    int mBaseLvPoint;

    private void Awake()
    {
        SetLvPoint();
        SetCoin();
        SetSkillViewer();
        StartCoroutine("CheckEscapeKey");
    }

    IEnumerator CheckEscapeKey()
    {
        while (true)
        {
            // Waiting a frame before each check keeps the endless loop from blocking; Escape
            // returns to mainState through LoadScene so data is saved.
            yield return null;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                LoadScene("mainState");
            }
        }
    }

    public void ShowGoldAds()
    {
        SingletonBase<DataManager>.Instance.unityAdsManager.ShowAds(KindAds.GoldAds);
    }

    public void ShowHealAds()
    {
        SingletonBase<DataManager>.Instance.unityAdsManager.ShowAds(KindAds.HealAds);
    }
    public void ShowSheildAds()
    {
        SingletonBase<DataManager>.Instance.unityAdsManager.ShowAds(KindAds.ShieldAds);
    }

    public void ShowStatusWindow()
    {
        statusWindow.SetActive(true);
        itemsWindow.SetActive(false);

        // Each tab swaps both button sprites, so only the open tab shows its active image.
        statusButton.GetComponent<Image>().sprite = statusImage;
        itemsButton.GetComponent<Image>().sprite = unItemsImage;
    }

    public void ShowItemWindow()
    {
        statusWindow.SetActive(false);
        itemsWindow.SetActive(true);

        statusButton.GetComponent<Image>().sprite = unStatusImage;
        itemsButton.GetComponent<Image>().sprite = itemsImage;
    }

    public void LoadScene(string _name)
    {
       // Saving before loading persists the level and point changes made by SetLvPoint.
       SingletonBase<DataManager>.Instance.savePlayerData.Save();
       SingletonBase<DataManager>.Instance.loadingManager.LoadScene(_name);
    }

    void SetCoin()
    {
        coinText.text = AddingCommaToNumber(SingletonBase<DataManager>.Instance.savePlayerData.coin);
    }

    string AddingCommaToNumber(int _num)
    {
        string num = System.Convert.ToString(_num);

        if (num.Length > 3)
        {
            int count = 0;
            int pos = 0;
            while (true)
            {
                count++;
                // Same grouping as in the shop button: earlier commas are counted so each insert
                // lands three digits left of the previous one.
                pos = (num.Length - (count * 3) - (count - 1));

                if (pos > 0)
                    num = num.Insert(pos, ",");
                else
                    break;
            }
        }

        return num;
    }

    void SetLvPoint()
    {
        // Loops so that a large point total can raise several levels at once.
        while (true)
        {
            // Level 100 is the cap: points are discarded and the gauge is emptied.
            if(SingletonBase<DataManager>.Instance.savePlayerData.level == 100)
            {
                levelText.text = "Max";
                SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = 0;
                lvPointGuage.fillAmount = 0.0f;
                break;
            }

            mBaseLvPoint = SingletonBase<DataManager>.Instance.GetLeveleData(SingletonBase<DataManager>.Instance.savePlayerData.level).exp;
            // The fill is points over the current level's exp. For exp 100 and 250 points it is
            // 2.5, so 100 is subtracted and the level raised, and the next pass uses the new
            // level's exp.
            lvPointGuage.fillAmount = (float)(SingletonBase<DataManager>.Instance.savePlayerData.levelPoint) / (float)mBaseLvPoint;

            if (lvPointGuage.fillAmount >= 1)
            {
                SingletonBase<DataManager>.Instance.savePlayerData.levelPoint -= mBaseLvPoint;
                SingletonBase<DataManager>.Instance.savePlayerData.level++;
                continue;
            }
            else
            {
                // Skills are refreshed here because the level may have just changed.
                SetSkillViewer();
                levelText.text = "Lv." + System.Convert.ToString(SingletonBase<DataManager>.Instance.savePlayerData.level);
                break;
            }
        }
    }

    /// <summary>
    /// Each skill icon is shown from a level threshold of 3, 7, 15, 23 and 35 and hidden below it.
    /// </summary>
    void SetSkillViewer()
    { 
        // 스킬 스태이터스 부분
        if(SingletonBase<DataManager>.Instance.savePlayerData.level >= 3)
        {
            skill1.enabled = true;
        }
        else
        {
            skill1.enabled = false;
        }

        if (SingletonBase<DataManager>.Instance.savePlayerData.level >= 7)
        {
            skill2.enabled = true;
        }
        else
        {
            skill2.enabled = false;
        }

        if (SingletonBase<DataManager>.Instance.savePlayerData.level >= 15)
        {
            skill3.enabled = true;
        }
        else
        {
            skill3.enabled = false;
        }

        if (SingletonBase<DataManager>.Instance.savePlayerData.level >= 23)
        {
            skill4.enabled = true;
        }
        else
        {
            skill4.enabled = false;
        }

        if (SingletonBase<DataManager>.Instance.savePlayerData.level >= 35)
        {
            skill5.enabled = true;
        }
        else
        {
            skill5.enabled = false;
        }
    }

}
