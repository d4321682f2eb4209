// Stand-in of the Google Mobile Ads (AdMob) plug-in: ads load on a later frame and play through at once when shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string _deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
        public string Type = "reward";
        public double Amount = 1;
    }

    /// <summary>
    /// A load started on one frame is ready from the next frame on, as if it came over a network;
    /// showing the ad uses it up.
    /// </summary>
    public class AdLoad
    {
        private int mFrame = -1;

        protected void Load()
        {
            if (mFrame < 0)
                mFrame = Time.frameCount;
        }

        public bool IsLoaded()
        {
            return mFrame >= 0 && Time.frameCount > mFrame;
        }

        protected bool Play()
        {
            bool _loaded = IsLoaded();
            mFrame = -1;
            return _loaded;
        }
    }

    // Nothing is drawn, so the banner only takes the calls.
    public class BannerView
    {
        // AdPosition is declared beside the game's scripts, out of reach here, so any enum is taken.
        public BannerView(string _adUnitId, AdSize _adSize, Enum _position)
        {
        }

        public void LoadAd(AdRequest _request)
        {
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        public void Destroy()
        {
        }
    }

    public class InterstitialAd : AdLoad
    {
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string _adUnitId)
        {
        }

        public void LoadAd(AdRequest _request)
        {
            Load();
        }

        public void Show()
        {
            if (Play())
                OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            Play();
        }
    }

    public class RewardBasedVideoAd : AdLoad
    {
        static RewardBasedVideoAd mInstance;

        public event EventHandler<Reward> OnAdRewarded;

        static RewardBasedVideoAd()
        {
            Engine.Resetting += () => mInstance = null;
        }

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new RewardBasedVideoAd();
                return mInstance;
            }
        }

        public void LoadAd(AdRequest _request, string _adUnitId)
        {
            Load();
        }

        public void Show()
        {
            if (Play())
                OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
