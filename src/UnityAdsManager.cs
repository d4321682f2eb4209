/*
 * Shows rewarded videos through Unity Ads and grants the chosen reward. Init must run first,
 * because it initialises the SDK and hooks the show result to OnAdsShowResultCallBack. ShowAds
 * records which reward is wanted and plays the rewardedVideo placement when it is ready; otherwise
 * it hands off to DataManager's admobManager. A finished view grants at most one reward per
 * 1.5-second window, saves and reloads player data, and refreshes any bound Text counters.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAdsManager : SingletonBase<UnityAdsManager> {

    /// <summary>
    /// Set by ShowAds and read later by GiveRewardItem, so a second ShowAds call before the first
    /// ad ends changes what the first one grants.
    /// </summary>
    public KindAds kindAds;
    /// <summary>
    /// Optional counters, each refreshed only when assigned.
    /// </summary>
    public Text coin;
    public Text sheild;
    public Text heal;

    /// <summary>
    /// Passed to Advertisement.Initialize with the second argument, test mode, set to true.
    /// </summary>
    public string AndroidID = "YOUR_ANDROID_GAME_ID";
    public string AppleID = "YOUR_IOS_GAME_ID";

    private ShowOptions mShowOptions = new ShowOptions();

    /// <summary>
    /// Set when a reward is granted and cleared 1.5 s later by ResetReward, so repeated Finished
    /// callbacks in that window grant nothing.
    /// </summary>
    private bool mRewarding;

    public void Init()
    {
        Advertisement.Initialize(AndroidID, true);
        Advertisement.debugMode = false;
        mShowOptions.resultCallback = OnAdsShowResultCallBack;
    }

    public void ShowAds(KindAds _kindAds)
    {
        kindAds = _kindAds;
        // If the placement is ready but the SDK is not initialised, nothing is shown and no
        // fallback is tried.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            if (Advertisement.isInitialized)
            {
                Advertisement.Show("rewardedVideo", mShowOptions);
            }
        }
        else
        {
            SingletonBase<DataManager>.Instance.admobManager.ShowRewardAds();
        }
    }

    private void OnAdsShowResultCallBack(ShowResult result)
    {
        // Skipped or failed views grant nothing.
        if (result == ShowResult.Finished)
        {
            if (!mRewarding)
            {
                mRewarding = true;
                GiveRewardItem();
            }
        }
    }

    /// <summary>
    /// Public, so direct callers skip the mRewarding guard.
    /// </summary>
    public void GiveRewardItem()
    {
        switch (kindAds)
        {
            case KindAds.StageClear:
                {
                    SingletonBase<DataManager>.Instance.playStateManager.SuccessAdsReward();
                    break;
                }
            case KindAds.HealAds:
                {
                    // Adds 5 with a cap of 99: 93 becomes 98, while 95 would reach 100 and is set
                    // to 99.
                    if (SingletonBase<DataManager>.Instance.savePlayerData.heal_ItemNum + 5 < 100)
                    {
                        SingletonBase<DataManager>.Instance.savePlayerData.heal_ItemNum += 5;
                    }
                    else
                    {
                        SingletonBase<DataManager>.Instance.savePlayerData.heal_ItemNum = 99;
                    }

                    // Unity's bool conversion skips the update when the Text is unassigned or
                    // destroyed.
                    if (heal)
                    {
                        heal.text = Convert.ToString(SingletonBase<DataManager>.Instance.savePlayerData.heal_ItemNum);
                    }

                    break;
                }
            case KindAds.ShieldAds:
                {
                    if (SingletonBase<DataManager>.Instance.savePlayerData.shield_ItemNum + 5 < 100)
                    {
                        SingletonBase<DataManager>.Instance.savePlayerData.shield_ItemNum += 5;
                    }
                    else
                    {
                        SingletonBase<DataManager>.Instance.savePlayerData.shield_ItemNum = 99;
                    }

                    if (sheild)
                        sheild.text = Convert.ToString(SingletonBase<DataManager>.Instance.savePlayerData.shield_ItemNum);
                    break;
                }
            case KindAds.GoldAds:
                {
                    // Coins have no cap; the amount is DataManager.giveAdsCoin.
                    SingletonBase<DataManager>.Instance.savePlayerData.coin += SingletonBase<DataManager>.Instance.giveAdsCoin;
                    if (coin)
                        coin.text = AddingCommaToNumber();
                    break;
                }
        }

        // Scheduled after every reward kind, StageClear included.
        Invoke("ResetReward", 1.5f);

        // Save then Load writes the change out and reads it straight back.
        SingletonBase<DataManager>.Instance.savePlayerData.Save();
        SingletonBase<DataManager>.Instance.savePlayerData.Load();
    }

    private void ResetReward()
    {
        mRewarding = false;
    }

    /// <summary>
    /// Inserts thousands separators into the coin count, working from the right; 3 or fewer
    /// characters are returned unchanged. Each pass steps back three digits plus one place per
    /// comma already inserted. Example 1234567: pass 1 inserts at 7-3-0 = 4, giving 1234,567; pass
    /// 2 at 8-6-1 = 1, giving 1,234,567; pass 3 gets 9-9-2 = -2 and stops.
    /// </summary>
    private string AddingCommaToNumber()
    {
        string convertValue = Convert.ToString(SingletonBase<DataManager>.Instance.savePlayerData.coin);

        if (convertValue.Length > 3)
        {
            int fullcount = 0;
            int inscount = 0;
            while (true)
            {
                fullcount++;
                inscount = convertValue.Length - fullcount * 3 - (fullcount - 1);
                if (inscount > 0)
                {
                    convertValue = convertValue.Insert(inscount, ",");
                }
                else
                {
                    break;
                }

            }

        }

        return convertValue;
    }

}
