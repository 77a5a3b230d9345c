// Stand-in for Google Mobile Ads (GoogleMobileAds.Api / .Common), an ad service that is not rebuilt:
// banner, interstitial, native express and rewarded video load at once and raise their events;
// Show, Hide and Destroy only change what the stand-in records in AdLog.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}

namespace GoogleMobileAds.Api
{
    public enum Gender { Male }
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        /// <summary>
        /// The size keeps no width or height in this stub, unlike the real AdSize, which reports
        /// them.
        /// </summary>
        public AdSize(int width, int height) { }
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize SmartBanner = new AdSize(0, 0);
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string id) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    /// <summary>What the ad stand-ins were asked to do, in order ("banner show", "interstitial load"...).</summary>
    public static class AdLog
    {
        public static readonly List<string> Calls = new List<string>();
        internal static void Add(string s) { Calls.Add(s); UnityEngine.Debug.Log("ads: " + s); }
    }

    public abstract class AdView
    {
        readonly string kind;
        protected AdView(string kind) { this.kind = kind; }
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        /// <summary>
        /// Every load succeeds at once in this stub and raises OnAdLoaded before LoadAd returns;
        /// OnAdFailedToLoad is never raised. The real SDK loads over the network later and may
        /// report a failure.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            AdLog.Add(kind + " load");
            Loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
        public bool Loaded { get; private set; }
        public bool IsLoaded() { return Loaded; }
        public void Show() { AdLog.Add(kind + " show"); }
        public void Hide() { AdLog.Add(kind + " hide"); }
        public void Destroy() { Loaded = false; AdLog.Add(kind + " destroy"); }
    }

    public class BannerView : AdView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner") { Show(); }
    }
    public class InterstitialAd : AdView
    {
        public InterstitialAd(string adUnitId) : base("interstitial") { }
    }
    public class NativeExpressAdView : AdView
    {
        public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) : base("native") { }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdLog.Add("video load");
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
        public bool IsLoaded() { return loaded; }
        /// <summary>
        /// Showing only clears the loaded flag here. OnAdOpening, OnAdStarted, OnAdRewarded and
        /// OnAdClosed are never raised, whereas the real video raises them as it plays.
        /// </summary>
        public void Show() { loaded = false; AdLog.Add("video show"); }
    }
}
