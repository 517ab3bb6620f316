// Stand-in for the Appodeal ad network on Android: prints each call; no ad is fetched or shown.
using System;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Android
{
	public class AndroidAppodealClient : IAppodealAdsClient
	{
		int initializedTypes;

		public void initialize(string appKey, int adTypes)
		{
			initializedTypes |= adTypes;
			Console.WriteLine("Appodeal initialize " + appKey + " for ad types " + adTypes);
		}

		public void disableLocationPermissionCheck()
		{
			Console.WriteLine("Appodeal location permission check off");
		}

		public bool show(int adTypes)
		{
			var shown = (initializedTypes & adTypes) == adTypes;
			Console.WriteLine("Appodeal show ad types " + adTypes + ": " + (shown ? "shown" : "not initialized"));
			return shown;
		}
	}
}
