/*
 * Prepares an interstitial ad with the given unit ID and test devices at Start, and shows it at
 * once when showIntersitialAtLoad is set.
 */
using UnityEngine;

public class LoadIntersitial : MonoBehaviour {

	public bool showIntersitialAtLoad;
	public string[] testDeviceIDs = new string[]{"TEST_DEVICE_ID"};
	public string admobIntersitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

	void Start()
	{
		LoadIntersitialElements ();

		if (showIntersitialAtLoad) 
		{
			ShowIntersitial ();

		}
	}

	void Update()
	{

	}

	public void LoadIntersitialElements()
	{
		// Test devices are set before preparing, so the ad request is made with those settings
		// already applied.
		EasyGoogleMobileAds.GetInterstitialManager().SetTestDevices(true, testDeviceIDs);
		EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial(admobIntersitialID);
	}

	public void ShowIntersitial()
	{
		EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
	}
}
