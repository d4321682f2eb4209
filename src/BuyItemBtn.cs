/*
 * A shop button buys one heal or shield item, chosen by btnName, with coins from the saved player
 * data. Awake fills the price label and the held-count label. Each press tries the purchase,
 * refreshes the coin label and then refreshes the held count.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyItemBtn : MonoBehaviour
{
    public string btnName;
    public GameObject button;
    public Text haveNumText;
    public Text priceNumText;
    public int priceNum;
    public Text coin;
    public GameObject caution;
    public Text cautionText;

    public void Awake()
    {
        priceNumText.text = System.Convert.ToString(priceNum) + "\nCoin";
        ShowBtn();
    }

    public void ButtonDown()
    {
        Add_Item();
        ShowBtn();
    }

    void Add_Item()
    {
        if(btnName == "Heal")
        {
            // A purchase needs fewer than 99 held and enough coins; failing either check shows the
            // same caution.
            if (SingletonBase<DataManager>.Instance.savePlayerData.heal_ItemNum < 99 &&
                SingletonBase<DataManager>.Instance.savePlayerData.coin - priceNum >= 0)
            {
                SingletonBase<DataManager>.Instance.savePlayerData.coin -= priceNum;
                SingletonBase<DataManager>.Instance.savePlayerData.heal_ItemNum++;
            }
            else
                ShowCaution();
        }
        else if(btnName == "Shield")
        {
            if (SingletonBase<DataManager>.Instance.savePlayerData.shield_ItemNum < 99 &&
                SingletonBase<DataManager>.Instance.savePlayerData.coin - priceNum >= 0)
            {
                SingletonBase<DataManager>.Instance.savePlayerData.coin -= priceNum;
                SingletonBase<DataManager>.Instance.savePlayerData.shield_ItemNum++;
            }
            else
                ShowCaution();
        }

        // Runs whether or not the purchase succeeded, so the label matches the saved coin count
        // after every press.
        coin.text = AddingCommaToNumber();
    }

    string AddingCommaToNumber()
    {
        string num = System.Convert.ToString(SingletonBase<DataManager>.Instance.savePlayerData.coin);

        if (num.Length > 3)
        {
            int count = 0;
            int pos = 0;
            while (true)
            {
                count++;
                // pos counts back three digits per group plus the commas already inserted. For
                // 1234567: pos 4 gives 1234,567, pos 1 gives 1,234,567, then pos -2 ends the loop.
                pos = (num.Length - (count * 3) - (count - 1));

                if (pos > 0)
                    num = num.Insert(pos, ",");
                else
                    break;
            }
        }

        return num;
    }

    void ShowCaution()
    {
        // Only the Korea language setting gets the Korean text; every other setting gets English.
        if (SingletonBase<DataManager>.Instance.phoneLanguage == PhoneLanguage.Korea)
            cautionText.text = "돈이 부족합니다.";
        else
            cautionText.text = "Not enough money.";

        caution.SetActive(true);
    }

    void ShowBtn()
    {
        if (btnName == "Heal")
        {
            haveNumText.text = System.Convert.ToString(SingletonBase<DataManager>.Instance.savePlayerData.heal_ItemNum);
        }
        else if (btnName == "Shield")
        {
            haveNumText.text = System.Convert.ToString(SingletonBase<DataManager>.Instance.savePlayerData.shield_ItemNum);
        }
    }
}
