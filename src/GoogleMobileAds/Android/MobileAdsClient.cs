/*
 * Android-side singleton that starts the Google Mobile Ads SDK by calling the Java
 * MobileAds.initialize method through Unity's JNI bridge.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    public class MobileAdsClient : IMobileAdsClient
    {
        /// <summary>
        /// Created eagerly, and the private constructor blocks other instances, so Instance is the
        /// only way to reach it.
        /// </summary>
        private static MobileAdsClient instance = new MobileAdsClient();

        private MobileAdsClient()
        {
        }

        public static MobileAdsClient Instance
        {
            get { return instance; }
        }

        public void Initialize(string appId)
        {
            // The Unity player's current activity is passed to the Java side together with appId.
            var playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            var mobileAdsClass = new AndroidJavaClass("com.google.android.gms.ads.MobileAds");
            mobileAdsClass.CallStatic("initialize", activity, appId);
        }
    }
}
