using UnityEngine;

public class GameUtils : MonoBehaviour
{
    //Function to Call the RateUs URL
    public void RateUs()
    {
        // Both links come from ConsoliAds.Instance, so it must exist first.
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }
    //Function To Call the MoreApps Url
    public void MoreApps()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }
}
