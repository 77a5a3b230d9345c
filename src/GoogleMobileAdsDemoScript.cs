using System;
using UnityEngine;
# if UNITY_EDITOR
using UnityEditor;
# endif
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	private BannerView bannerView;

	private InterstitialAd interstitial;

	private NativeExpressAdView nativeExpressAdView;

	private RewardBasedVideoAd rewardBasedVideo;

	private float deltaTime = 0.0f;

	public bool theInterstitialIsOk = false;

	public bool theVideoIsOK = false;

	static string outputMessage = string.Empty;

	public static string OutputMessage
	{
		set { outputMessage = value; }
	}

	public void Start()
	{
		DontDestroyOnLoad (this.gameObject);

		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
	}

	public void Update()
	{
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	public void showbanner()
	{
		if (noAds())
		{
			return;
		}

		this.RequestBanner();
	}

	public void destroyBanner()
	{
		if(noAds()){
			return;
		}
		bannerView.Destroy ();
	}

	public void RequestInter()
	{
		if (noAds())
		{
			return;
		}

		if (!theInterstitialIsOk)
		{
			RequestInterstitial();
		}
	}


	public void showInter()
	{
		if (noAds())
		{
			return;
		}

		if (theInterstitialIsOk)
		{
			ShowInterstitial();
		}
	}


	public void destroyInter()
	{
		if (noAds())
		{
			return;
		}
		interstitial.Destroy ();
	}

	public void hiedBanner()
	{
		if (noAds())
		{
			return;
		}

		if (bannerView == null)
		{
			return;
		}

		bannerView.Hide ();
	}

	public void showHiedBanner()
	{
		if (noAds())
		{
			return;
		}

		if (bannerView != null)
		{
			bannerView.Show ();
		}
		else
		{
			showbanner ();
		}
	}
		
	public void RequestVideo() {
		if (noAds())
		{
			return;
		}

		if (!theVideoIsOK) {
			RequestRewardBasedVideo();
		}
	}

	public void showVideo() {
		if (noAds())
		{
			return;
		}

		ShowRewardBasedVideo();
		theVideoIsOK = false;

	}
	public bool noAds() {


		int ads = PlayerPrefs.GetInt ("ads", 0);
		if (ads == 0) {
			return false;
		} else {
			return true;
		}

	}
	public void buyDeleAD() {

		if (bannerView != null)
		{
			bannerView.Hide ();
		}
		interstitial.Destroy ();
	}

	private AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}


	private void RequestBanner() 	{

		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		
		// Create a banner at the bottom of the screen, destroying the one it replaces.
		if (bannerView != null) {
			bannerView.Destroy ();
		}
		if (SystemInfo.deviceName.Contains ("Pad")) {
				bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		} else {
			bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Bottom);
		}
		// Register for ad events.
		bannerView.OnAdLoaded += this.HandleAdLoaded;
		bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		bannerView.OnAdOpening += this.HandleAdOpened;
		bannerView.OnAdClosed += this.HandleAdClosed;
		bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

		bannerView.LoadAd(this.CreateAdRequest());
	}

	private void RequestInterstitial() {

		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Initialize an InterstitialAd, destroying the one it replaces.
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += this.HandleInterstitialOpened;
		interstitial.OnAdClosed += this.HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitial.LoadAd(this.CreateAdRequest());
	}

	private void RequestNativeExpressAdView()
	{
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "ca-app-pub-3940256099942544/1072772517";
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_NATIVE_EXPRESS_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		nativeExpressAdView = new NativeExpressAdView(adUnitId, new AdSize(320, 150), AdPosition.Top);

		// Register for ad events.
		nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdLoaded;
		nativeExpressAdView.OnAdFailedToLoad += this.HandleNativeExpresseAdFailedToLoad;
		nativeExpressAdView.OnAdOpening += this.HandleNativeExpressAdOpened;
		nativeExpressAdView.OnAdClosed += this.HandleNativeExpressAdClosed;
		nativeExpressAdView.OnAdLeavingApplication += this.HandleNativeExpressAdLeftApplication;

		// Load a native express ad.
		nativeExpressAdView.LoadAd(this.CreateAdRequest());
	}

	private void RequestRewardBasedVideo() {
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "ca-app-pub-3940256099942544/5224354917";
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_REWARDED_VIDEO_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
	}

	private void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet");
		}
	}

	private void ShowRewardBasedVideo()
	{
		if (rewardBasedVideo.IsLoaded()) {
			rewardBasedVideo.Show ();
		} else {
			print ("Reward based video ad is not ready yet");
		}
	}

	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		theInterstitialIsOk = true;
		print("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		theInterstitialIsOk = false;
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

	#endregion

	#region NativeExpressAdView callback handlers

	public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdLoaded event received");
	}

	public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleNativeExpressAdOpened(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdOpened event received");
	}

	public void HandleNativeExpressAdClosed(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdClosed event received");
	}

	public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdLeftApplication event received");
	}

	#endregion

	#region RewardBasedVideo callback handlers

	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		theVideoIsOK = true;
		print("HandleRewardBasedVideoLoaded event received");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
	}

	public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoOpened event received");
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoStarted event received");
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		if (SceneLoadManager.instance != null) {
			SceneLoadManager.instance.onLoadeOver ();
		}
		print("HandleRewardBasedVideoClosed event received");
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		print("HandleRewardBasedVideoRewarded event received for "
			+ amount.ToString() + " " + type);
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
		print("HandleRewardBasedVideoLeftApplication event received");
	}
	#endregion
}
