/*
 * Runs one stat-upgrade button on a shop screen, picked by btnName as Health, Power, Time or
 * Armor. A press spends coin from the shared DataManager save data to raise that stat's point by
 * one, up to 10. It then refreshes the price and coin labels and lights one image per owned point.
 * Awake draws the same display from the saved data without spending, so both paths end in SetPrice
 * and ShowBtn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AbilityBtn : MonoBehaviour
{

    /// <summary>
    /// Picks which savePlayerData point field every method reads and writes; it must be exactly
    /// "Health", "Power", "Time" or "Armor", and with any other value presses change nothing but
    /// still refresh the coin label.
    /// </summary>
    public string btnName;
    /// <summary>
    /// One image per point level, enabled in order by ShowBtn; a point value of n reads entries 0
    /// to n-1, so the list needs at least 10 entries.
    /// </summary>
    public List<Image> list;
    /// <summary>
    /// Hidden once the stat reaches 10, so no further purchase can be started from it.
    /// </summary>
    public GameObject button;
    public Text priceNumText;
    public Text coin;

    public SoundPlay successSound;

    public GameObject caution;
    public Text cautionText;

    public void Awake()
    {

        // Fills the labels before the first frame, so the price shown matches the saved point
        // level.
        SetPrice();
        ShowBtn();

    }

    public void ButtonDown()
    {
        // The purchase goes first so ShowBtn reads the raised point; Add_Abillity refreshes the
        // labels itself.
        Add_Abillity();
        ShowBtn();
   }

   //스텟 업
	void Add_Abillity()
	{

        //체력
        if (btnName == "Health")
        {
            // The price is looked up from the point before it is raised, so a buy at point 3 costs
            // the level-3 price; with 500 coin and a price of 300 the check leaves 200 >= 0 and
            // passes, and with 250 coin it fails.
            if (SingletonBase<DataManager>.Instance.savePlayerData.hpPoint < 10 
                    && (SingletonBase<DataManager>.Instance.savePlayerData.coin - SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.hpPoint)) >=0)
            {
                SingletonBase<DataManager>.Instance.savePlayerData.coin -= SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.hpPoint);
                SingletonBase<DataManager>.Instance.savePlayerData.hpPoint++;
                successSound.PlaySound();
            }
            else
            {
                // Shown whenever the check fails, whether the coin is short or the point is
                // already at 10.
                ShowCaution();
            }
        }
        //파워
        else if (btnName == "Power")
        {

            // Same check and spend as Health, applied to powerPoint.
            if (SingletonBase<DataManager>.Instance.savePlayerData.powerPoint < 10
                    && (SingletonBase<DataManager>.Instance.savePlayerData.coin - SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.powerPoint)) >= 0)
            {
                SingletonBase<DataManager>.Instance.savePlayerData.coin -= SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.powerPoint);
                SingletonBase<DataManager>.Instance.savePlayerData.powerPoint++;
                successSound.PlaySound();
            }
            else
            {
                ShowCaution();
            }
        }
        //시간
        else if (btnName == "Time")
        {
            // Same check and spend, applied to timePoint.
            if (SingletonBase<DataManager>.Instance.savePlayerData.timePoint < 10
                    && (SingletonBase<DataManager>.Instance.savePlayerData.coin - SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.timePoint)) >= 0)
            {
                SingletonBase<DataManager>.Instance.savePlayerData.coin -= SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.timePoint);
                SingletonBase<DataManager>.Instance.savePlayerData.timePoint++;
                successSound.PlaySound();

            }
            else
            {
                ShowCaution();
            }
        }
        //방어력
        else if (btnName == "Armor")
        {
            // Same check and spend, applied to armorPoint.
            if (SingletonBase<DataManager>.Instance.savePlayerData.armorPoint < 10
                    && (SingletonBase<DataManager>.Instance.savePlayerData.coin - SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.armorPoint)) >= 0)
            {
                SingletonBase<DataManager>.Instance.savePlayerData.coin -= SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.armorPoint);
                SingletonBase<DataManager>.Instance.savePlayerData.armorPoint++;
                successSound.PlaySound();

            }
            else
            {
                ShowCaution();
            }

        }



        // Runs after every press, failed ones included, so the price label moves to the next
        // level's cost and the coin label shows the reduced balance.
        SetPrice();

   }

   /// <summary>
   /// Writes the next upgrade price for this stat and the current coin balance, both comma-grouped;
   /// the coin label is updated even when btnName matches no stat.
   /// </summary>
   void SetPrice()
   {

        //체력
        if (btnName == "Health")
        {
            

            priceNumText.text = AddingCommaToNumber(SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.hpPoint));
        }
        //공격력
        else if (btnName == "Power")
        {
            

            priceNumText.text = AddingCommaToNumber(SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.powerPoint));
        }
        //시간
        else if (btnName == "Time")
        {
           

            priceNumText.text = AddingCommaToNumber(SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.timePoint));
        }
        //방어력
        else if (btnName == "Armor")
        {
            
            priceNumText.text = AddingCommaToNumber(SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.armorPoint));
        }

        coin.text = AddingCommaToNumber(SingletonBase<DataManager>.Instance.savePlayerData.coin);


   }

    /// <summary>
    /// Groups digits in threes from the right, each pass stepping back three digits plus the commas
    /// already inserted: for 1234567, pass 1 gives pos 7-3=4 and "1234,567", pass 2 gives pos 8-7=1
    /// and "1,234,567", and pass 3 gives 9-11 &lt; 0 and stops. Strings of three characters or
    /// fewer come back unchanged.
    /// </summary>
    string AddingCommaToNumber(int _num)
    {
        string temp = System.Convert.ToString(_num);

        if (temp.Length > 3)
        {
            int count = 0;

            int pos = 0;

            while (true)
            {
                count++;

                pos = temp.Length - (count * 3 + (count - 1));

                if (pos > 0)
                {
                    temp = temp.Insert(pos, ",");
                }
                else
                {
                    break;
                }
            }
        }

        return temp;

    }

    /// <summary>
    /// Sets the warning text by the device language held in DataManager, then turns the caution
    /// object on; nothing in this class turns it off again.
    /// </summary>
    void ShowCaution()
    {

        if (SingletonBase<DataManager>.Instance.phoneLanguage == PhoneLanguage.Korea)
        {
            cautionText.text = "돈이 부족합니다.";
        }
        else
        {
            cautionText.text = "Not enough money.";
        }

        caution.SetActive(true);

    }

    /// <summary>
    /// Enables the first n images for a point value of n and hides the button at exactly 10; images
    /// from index n on are left as they were.
    /// </summary>
    void ShowBtn()
   {
        if (btnName == "Health")
        {
            for (int i = 0; i < SingletonBase<DataManager>.Instance.savePlayerData.hpPoint; i++)
            {
                list[i].enabled = true;
            }

            if (SingletonBase<DataManager>.Instance.savePlayerData.hpPoint == 10)
            {
                button.SetActive(false);
            }
        }
        else if (btnName == "Power")
        {
            for (int i = 0; i < SingletonBase<DataManager>.Instance.savePlayerData.powerPoint; i++)
            {
                list[i].enabled = true;
            }

            if (SingletonBase<DataManager>.Instance.savePlayerData.powerPoint == 10)
            {
                button.SetActive(false);
            }
        }
        else if (btnName == "Time")
        {
            for (int i = 0; i < SingletonBase<DataManager>.Instance.savePlayerData.timePoint; i++)
            {
                list[i].enabled = true;
            }

            if (SingletonBase<DataManager>.Instance.savePlayerData.timePoint == 10)
            {
                button.SetActive(false);
            }
        }
        else if (btnName == "Armor")
        {
            for (int i = 0; i < SingletonBase<DataManager>.Instance.savePlayerData.armorPoint; i++)
            {
                list[i].enabled = true;
            }

            if (SingletonBase<DataManager>.Instance.savePlayerData.armorPoint == 10)
            {
                button.SetActive(false);
            }
        }
   }

   
}
