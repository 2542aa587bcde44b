/*
 * Shows interstitial ad AdIndex whenever this object is enabled, if plugins are initialized and
 * ads aren't removed.
 */
using UnityEngine;
public class AdsSimplifier : MonoBehaviour
{
    public int AdIndex;
    private void OnEnable()
    {
        ShowAd();
    }
    private void ShowAd()
    {
        if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
        {
            ConsoliAds.Instance.ShowInterstitial(AdIndex);
        }
    }
}
