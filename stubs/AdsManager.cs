// Stand-in for the ad networks, which can't be reached here: each call prints the ad it would
// show. A rewarded video counts as watched: PlayerPrefs "reward" becomes 1, which GameManager reads.
using System;
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    static void Show(string ad) => Console.WriteLine("ad: " + ad);

    public void ShowBannerAtTop() => Show("banner at top");
    public void ShowInterstitial() => Show("interstitial");
    public void ShowAdmobAndUnity() => Show("admob and unity");
    public void ShowUnityAddAndHeyzapp() => Show("unity and heyzap");
    public void ShowHeyzapAndUnity() => Show("heyzap and unity");
    public void ShowGamePlayAd() => Show("gameplay");

    public void ShowRewardedAd()
    {
        Show("rewarded video");
        PlayerPrefs.SetInt("reward", 1);
    }
}
