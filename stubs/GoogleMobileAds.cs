// Stand-in for the ad service (GoogleMobileAds.Api). It is not an ad network: loading always
// succeeds, and showing an ad prints that it was shown.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    /// <summary>Loading succeeds and says so; a shown ad is no longer loaded.</summary>
    public abstract class FullScreenAd
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected string unitId;
        bool loaded;

        /// <summary>
        /// Loading completes during the call and never fails here; the real plugin loads over the
        /// network, later, and can raise OnAdFailedToLoad.
        /// </summary>
        protected void Load()
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Shown();
            Console.WriteLine("[ads] " + GetType().Name + " shown: " + unitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Shown() { }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId) => unitId = adUnitId;
        public void LoadAd(AdRequest request) => Load();
    }

    public class RewardBasedVideoAd : FullScreenAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            unitId = adUnitId;
            Load();
        }

        protected override void Shown()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward is fixed here; the real plugin takes it from the ad unit's settings.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
        }
    }

    public class BannerView
    {
        readonly string unitId;
        public BannerView(string adUnitId, AdSize size, AdPosition position) => unitId = adUnitId;
        public void LoadAd(AdRequest request) => Show();
        public void Show() => Console.WriteLine("[ads] banner shown: " + unitId);
        public void Hide() => Console.WriteLine("[ads] banner hidden: " + unitId);
    }
}
