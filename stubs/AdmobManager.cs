// Stand-in for the ad service's manager (not its code): there is no ad network here, so no
// rewarded video is ever loaded, and the show and hide calls print one line.
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
    public static AdmobManager instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public bool IsRewardVideoAdLoaded()
    {
        return false;
    }

    public void ShowInterstitial()
    {
        Debug.Log("[ad] interstitial");
    }

    public void ShowNativeAd()
    {
        Debug.Log("[ad] native ad shown");
    }

    public void HideNativeAd()
    {
        Debug.Log("[ad] native ad hidden");
    }
}
