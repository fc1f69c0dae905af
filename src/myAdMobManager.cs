/*
 * On start, initializes AdMob with the Android IDs, preloads an interstitial and shows a bottom
 * banner, then keeps the object across scenes; other code reaches it through the static Instance.
 */
using UnityEngine;

public class myAdMobManager : MonoBehaviour {

    public string bannerIDAndroid;
    public string interstitalIDAndroid;
    public string bannerIDIOS;
    public string interstitialIDIOS;

    public static myAdMobManager Instance { get; set; }

    void Start () {

        Instance = this;

        // Keeps the ad object alive through scene loads.
        DontDestroyOnLoad(gameObject);

        admob.Admob.Instance().initAdmob(bannerIDAndroid,interstitalIDAndroid);

        admob.Admob.Instance().loadInterstitial();

        ShowBannerAd();

    }

    public void ShowImageAd()
    {

        // Shows the interstitial only once it is loaded; nothing here reloads it afterwards, and
        // ReGetInterstitial does that when called.
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
        else
        {
            Debug.LogError("Admob interstitial cant be loaded");
        }
    }

    public void ShowBannerAd()
    {
        admob.Admob.Instance().initAdmob(bannerIDAndroid, interstitalIDAndroid);
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
    }

    public void ReGetInterstitial()
    {
        admob.Admob.Instance().loadInterstitial();
    }
}
