/*
 * On start, finds the scene's analytics component, opens a session and logs the main menu screen,
 * then initializes the ad SDK with the inspector-set key and ad-type flags.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class Ads : MonoBehaviour
{
    public string appKey = string.Empty;
    public GoogleAnalyticsV3 componentAnalitycs;

    private void Start()
    {
        componentAnalitycs = FindObjectOfType<GoogleAnalyticsV3>();
        componentAnalitycs.StartSession();
        componentAnalitycs.LogScreen("MainMenu");
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | 128);
    }
}
