// Stand-in for the mobile ad service (not rebuilt): keeps what it is given and logs an interstitial
// as shown; no ad is fetched.
using UnityEngine;

public static class EasyGoogleMobileAds
{
    public class InterstitialManager
    {
        public bool testDevicesOn;
        public string[] testDevices;
        public string preparedAdUnitId;

        public void SetTestDevices(bool on, string[] deviceIds)
        {
            testDevicesOn = on;
            testDevices = deviceIds;
        }

        public void PrepareInterstitial(string adUnitId)
        {
            preparedAdUnitId = adUnitId;
        }

        /// <summary>Shows the prepared ad once; with none prepared nothing is shown.</summary>
        public void ShowInterstitial()
        {
            if (preparedAdUnitId == null) return;
            Debug.Log("Interstitial shown " + preparedAdUnitId);
            preparedAdUnitId = null;
        }
    }

    static readonly InterstitialManager interstitialManager = new InterstitialManager();

    public static InterstitialManager GetInterstitialManager()
    {
        return interstitialManager;
    }
}
