/*
 * Tracks level numbers and money earned this run, and broadcasts win and loss through static
 * events that UI and camera code subscribe to. Ads run only when a ServicesManager exists and the
 * "noAds" preference is 0; GetInt returns 0 for a missing key. PlayerWon and PlayerLost show
 * interstitials before raising their event. ContinueDueAds undoes a loss by resuming the player
 * and camera and hiding the lose panel.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public int currentLevel;
    public int nextLevel;
    /// <summary>
    /// Run earnings, added by AddMoney; only the save methods move them into the stored "Money"
    /// total.
    /// </summary>
    [HideInInspector]
    public int money;

    /// <summary>
    /// Starting each event with an empty lambda lets it be invoked with no subscribers.
    /// </summary>
    public static System.Action PlayerWonEvent = () => { };
    public static System.Action PlayerLostEvent = () => { };

    private void Awake()
    {
        instance = this;
        // Recorded so the Loader scene can reopen this level on the next launch.
        PlayerPrefs.SetInt("LastLevel", currentLevel);

        if (ServicesManager.instance != null && PlayerPrefs.GetInt("noAds") == 0)
        {
            ServicesManager.instance.InitializeAdmob();
            ServicesManager.instance.InitializeUnityAds();
        }
    }

    public void SaveMoney_NoAds()
    {
        // Adds to the stored total, e.g. stored 300 plus a run of 120 saves 420.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + money);
    }

    public void SaveMoney_Ads()
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + money);
    }

    public void PlayerWon()
    {
        if (ServicesManager.instance != null && PlayerPrefs.GetInt("noAds") == 0)
        { 
            ServicesManager.instance.ShowInterstitialAdmob();
            ServicesManager.instance.ShowInterstitialUnityAds();
        }

        PlayerWonEvent();
    }

    public void PlayerLost()
    {
        if (ServicesManager.instance != null && PlayerPrefs.GetInt("noAds") == 0)
        {
            ServicesManager.instance.ShowInterstitialAdmob();
            ServicesManager.instance.ShowInterstitialUnityAds();
        }

        PlayerLostEvent();
    }

    public void AddMoney(int amount)
    {
        money += amount;
    }

    public void ContinueDueAds()
    {
        FindObjectOfType<PlayerController>().Continue();
        FindObjectOfType<CameraFollow>().follow = true;
        UIManager.instance.HideLosePanel();
    }

    public void WatchAd()
    {
        if (ServicesManager.instance != null && PlayerPrefs.GetInt("noAds") == 0)
        {
            ServicesManager.instance.ShowRewardedVideoAdAdmob();
            ServicesManager.instance.ShowRewardedVideoUnityAds();
        }
    }

    public void WatchAd2()
    {
        if (ServicesManager.instance != null && PlayerPrefs.GetInt("noAds") == 0)
        {
            ServicesManager.instance.ShowRewardedVideoAdAdmob();
            ServicesManager.instance.ShowRewardedVideoUnityAds();
            // The money is saved only inside the ad branch, so with ads off this call saves
            // nothing.
            SaveMoney_Ads();
        }
    }
}
