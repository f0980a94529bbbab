// A plain stand-in for the ad services (AdMob and Unity Ads): it shows no ad, grants nothing and
// sells nothing; each call prints the ad it would show. Nothing here sets noAds.
using UnityEngine;

public class ServicesManager : MonoBehaviour
{
    public static ServicesManager instance;

    private void Awake()
    {
        instance = this;
        // Scene 0 holds it, and the levels that follow still call it.
        DontDestroyOnLoad(gameObject);
    }

    public void InitializeAdmob() => Say("initialize AdMob");

    public void InitializeUnityAds() => Say("initialize Unity Ads");

    public void ShowInterstitialAdmob() => Say("AdMob interstitial");

    public void ShowInterstitialUnityAds() => Say("Unity Ads interstitial");

    public void ShowRewardedVideoAdAdmob() => Say("AdMob rewarded video");

    public void ShowRewardedVideoUnityAds() => Say("Unity Ads rewarded video");

    private static void Say(string what) => System.Console.WriteLine("ads: " + what);
}
