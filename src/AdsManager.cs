using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows ads through Unity Ads when one is ready; a finished rewarded ad pays 500 coins when
/// MenuManager asked for coins.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitial()
    {
        ShowAd("video");
    }
    public void ShowUnityAdd()
    {
        ShowAd("video");
    }
    public void ShowHeyzappadd()
    {
        ShowAd("video");
    }

    /// <summary>
    /// With no rewarded ad to show, the no-ads image tells the player.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            MenuManager.instance.NoAdsAvailableImg.SetActive(true);
        }
    }

    void ShowAd(string placementId)
    {
        if (Advertisement.IsReady(placementId))
        {
            Advertisement.Show(placementId);
        }
    }

    /// <summary>
    /// Pays only for a finished ad that Coinsrewardedvideo asked for, and clears "coinRew" so it
    /// pays once.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished && PlayerPrefs.GetInt("coinRew") == 1)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 500);
            PlayerPrefs.DeleteKey("coinRew");
            MenuManager.instance.CoinsAwardImg.SetActive(true);
        }
    }
}
