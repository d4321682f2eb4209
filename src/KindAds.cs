/// <summary>
/// Four reward-ad purposes, and UnityAdsManager.GiveRewardItem handles each one.
/// </summary>
public enum KindAds { StageClear, HealAds, ShieldAds, GoldAds }
