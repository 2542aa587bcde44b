// A plain stand-in for the ConsoliAds ad SDK, which can't be had here: it shows no ad, but logs and
// keeps the interstitial it was asked for, and hands out the store links that its scene object is given.
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public string rateUsURL;
    public string moreFunURL;
    /// <summary>The index of the last interstitial asked for, -1 for none.</summary>
    public int shownInterstitial = -1;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitial(int index)
    {
        shownInterstitial = index;
        Debug.Log("ConsoliAds interstitial " + index);
    }

    public string RateUsURL()
    {
        return rateUsURL;
    }

    public string MoreFunURL()
    {
        return moreFunURL;
    }
}
