/*
 * On enable, waits one frame, then computes a coin reward from the player's coins plus the price
 * of the ability named via SetBtnNam, scaled by 0.65 and truncated. It then writes the amount,
 * with commas, into localized main and button texts and publishes it to DataManager.giveAdsCoin.
 * SetBtnNam has to be called before the coroutine resumes for the chosen ability to take effect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LanguageConvertAdsCoin : MonoBehaviour
{

    public Text MainText;

    public Text BtnText;


    public string KoMainText;

    public string KoBtnText;

    public string BeforeEngMainText;

    public string AfterEngMainText;

    public string EngBtnText;

    string mBtnName;


    int mAdsCoin;

    void OnEnable()
    {
        StartCoroutine("SetBtn");
    }

    IEnumerator SetBtn()
    {

        // Waits one frame so that a SetBtnNam call made just after enabling is read. If the name
        // matches no branch, mAdsCoin keeps its previous value.
        yield return null;

        if (mBtnName == "Health")
        {
            // Example: coin 1000 and an ability price of 500 give (1000 + 500) * 0.65 = 975.
            mAdsCoin = (int)((SingletonBase<DataManager>.Instance.savePlayerData.coin + SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.hpPoint)) * 0.65f);

        }
        else if (mBtnName == "Power")
        {
            mAdsCoin = (int)((SingletonBase<DataManager>.Instance.savePlayerData.coin + SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.powerPoint)) * 0.65f);

        }
        else if (mBtnName == "Time")
        {
            mAdsCoin = (int)((SingletonBase<DataManager>.Instance.savePlayerData.coin + SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.timePoint)) * 0.65f);

        }
        else if (mBtnName == "Armor")
        {
            mAdsCoin = (int)((SingletonBase<DataManager>.Instance.savePlayerData.coin + SingletonBase<DataManager>.Instance.GetAbillPrice(SingletonBase<DataManager>.Instance.savePlayerData.armorPoint)) * 0.65f);

        }

        // The Korean layout puts the number before its suffix, while the other layout wraps it in
        // the before and after texts with spaces.
        if (SingletonBase<DataManager>.Instance.phoneLanguage == PhoneLanguage.Korea)
        {
            MainText.text = AddingCommaToNumber() + KoMainText;

        }
        else
        {
            MainText.text = BeforeEngMainText + " " + AddingCommaToNumber() + " " + AfterEngMainText;

        }

        if (SingletonBase<DataManager>.Instance.phoneLanguage == PhoneLanguage.Korea)
        {
            BtnText.text = KoBtnText;

        }
        else
        {
            BtnText.text = EngBtnText;

        }

        SingletonBase<DataManager>.Instance.giveAdsCoin = mAdsCoin;

    }



    /// <summary>
    /// For 1234567, pass 1 inserts at 7-3=4, giving "1234,567". Pass 2 inserts at 8-(6+1)=1, giving
    /// "1,234,567". Pass 3 gets a negative offset and returns. The (cnt - 1) term skips commas
    /// already inserted.
    /// </summary>
    string AddingCommaToNumber()
    {


        string num = System.Convert.ToString(mAdsCoin);

        if (num.Length > 3)
        {

            int cnt = 0, offset = 0;

            while (true)
            {

                cnt++;

                offset = num.Length - (cnt * 3 + (cnt - 1));

                if (offset <= 0)
                {

                    return num;

                }


                num = num.Insert(offset, ",");

            }

        }

        return num;
    }



    /// <summary>
    /// SetBtn compares this value case-sensitively against "Health", "Power", "Time" and "Armor".
    /// </summary>
    public void SetBtnNam(string _name)
    {
        mBtnName = _name;
    }
}
