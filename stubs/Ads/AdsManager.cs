// Stand-in for the AppAdvisory ads manager (AppAdvisory.Ads): no ad network here. Each call logs one
// line; interstitials and rewarded videos are always ready, and a rewarded video counts as watched.
using System;
using UnityEngine;

namespace AppAdvisory.Ads
{
    public class AdsManager
    {
        public static AdsManager instance = new AdsManager();

        public void ShowBanner() => Debug.Log("Ads: ShowBanner");
        public void HideBanner() => Debug.Log("Ads: HideBanner");
        public void ShowInterstitial() => Debug.Log("Ads: ShowInterstitial");
        public void ShowVideoAds() => Debug.Log("Ads: ShowVideoAds");
        public bool IsReadyInterstitial() => true;
        public bool IsReadyRewardedVideo() => true;

        public void ShowRewardedVideo(Action<bool> callback)
        {
            Debug.Log("Ads: ShowRewardedVideo");
            callback(true);
        }
    }
}
