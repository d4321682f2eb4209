using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

/// <summary>
/// Owns one banner, one interstitial and the shared rewarded video. Init must run before any Show
/// or Hide call, since those use the objects it creates.
/// </summary>
public class AdmobManager : SingletonBase<AdmobManager>
{
	private BannerView bannerView;
	
	private InterstitialAd interstitial;

    private RewardBasedVideoAd rewardBasedVideo;

    private bool mRewardBasedEventHandlersSet = false;

    //실제보상인지 체크해줄 변수
    private bool mRewardCheck = false;

    #region public 함수모음
    public void Init()
    {

        RequestBanner();
        ShowBannerAds();

        RequestInterstitial();
        RequestReward();
    }

    public void ShowBannerAds()
    {
        bannerView.Show();
    }

    public void HideBannerAds()
    {
        bannerView.Hide();
    }

    public void ShowInterstitialAds()
    {
        // Stopping first keeps repeated calls from running two waiting loops, each of which would
        // call Show.
        StopCoroutine("ShowInter");
        StartCoroutine("ShowInter");
    }

    public void ShowRewardAds()
    {
        StopCoroutine("ShowReward");
        StartCoroutine("ShowReward");
    }

    //인터스 제거 함수
    public void ReleaseInterstitial()
    {
        if (interstitial != null)
            interstitial.Destroy();
    }
    //베너 제거 함수
    public void ReleaseBannerView()
    {
        if (bannerView != null)
            bannerView.Destroy();
    }

    void OnDestroy()
    {
        ReleaseInterstitial();
        ReleaseBannerView();

        Debug.Log("에드몹 클리어");
    }
    #endregion

    #region 배너 관련함수들
    //배너 초기화
    private void RequestBanner()
	{

        //------------------------------------출시에서 사용할 [ Banner ] AD - UNIT - ID
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";




        // Create a standard banner at the bottom of the screen.
        if (bannerView == null)
        {
            // Built once. Later calls keep the existing banner and send no new request.
            bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

            AdRequest request = new AdRequest.Builder()
                                .AddTestDevice(AdRequest.TestDeviceSimulator)
                                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                                .Build();

            bannerView.LoadAd(request);
        }
    }
    #endregion

    #region 인터스 관련함수들
    private void RequestInterstitial()
	{

        //------------------------------------출시에서 사용할 [ Interstitial ] AD - UNIT - ID
        string adIntersUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd. The close handler goes on once, when the ad is made, since
        // the load only completes on a later frame.
        if (interstitial == null)
        {
            interstitial = new InterstitialAd(adIntersUnitId);
            interstitial.OnAdClosed += EventInterAdClose;
        }

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
                            .AddTestDevice(AdRequest.TestDeviceSimulator)
                            .AddTestDevice("YOUR_TEST_DEVICE_ID")
                            .Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    #endregion

    #region 보상형 관련함수들
    //보상 비디오
	private void RequestReward()
	{

        //------------------------------------출시에서 사용할 [ Reward] AD - UNIT - ID
        string adRewardUnitId = "YOUR_REWARD_AD_UNIT_ID";

        // Get singleton reward based video ad reference.
        if (rewardBasedVideo == null)
            rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Create empty ad request.
        AdRequest request = new AdRequest.Builder()
                            .AddTestDevice(AdRequest.TestDeviceSimulator)
                            .AddTestDevice("YOUR_TEST_DEVICE_ID")
                            .Build();
        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, adRewardUnitId);

        // RewardBasedVideoAd.Instance is shared, so the flag stops the reward handler from being
        // added again on every new request, which would run it once per subscription. It goes on
        // at the first request, since the load only completes on a later frame.
        if (!mRewardBasedEventHandlersSet)
        {
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            mRewardBasedEventHandlersSet = true;
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // mRewardCheck is set only by ShowReward just before Show. Clearing it here grants one
        // reward per showing and ignores reward events with no preceding ShowReward.
        if(mRewardCheck)
        {
            mRewardCheck = false;

            SingletonBase<DataManager>.Instance.unityAdsManager.GiveRewardItem();

        }
    }
    #endregion

    #region 함수딜레이 관련함수들(인터스 / 비디오)
    IEnumerator ShowInter()
    {
        while (true)
        {
            // Checks once per frame. While nothing is loaded, a new request is sent every frame
            // until one is ready.
            yield return null;

            if (!interstitial.IsLoaded())
            {
                RequestInterstitial();
            }
            else break;
        }

        interstitial.Show();
    }

    IEnumerator ShowReward()
    {

        while (true)
        {
            yield return null;

            if (!rewardBasedVideo.IsLoaded())
            {
                RequestReward();
            }
            else break;
        }

        // Set before Show so the reward callback already sees it.
        mRewardCheck = true;
        rewardBasedVideo.Show();
    }

    #endregion

    public void EventInterAdClose(object _sender, System.EventArgs _arg)
    {
        // A destroyed ad can't load again, so the request makes a new one.
        interstitial.Destroy();
        interstitial = null;

        RequestInterstitial();
    }
}
