// Stand-in for the Appodeal ad SDK's API: hands each call to the client that AppodealAdsClientFactory makes.
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public const int INTERSTITIAL = 1;
		static IAppodealAdsClient client;

		static IAppodealAdsClient getInstance()
		{
			return client ?? (client = AppodealAdsClientFactory.GetAppodealAdsClient());
		}

		public static void initialize(string appKey, int adTypes)
		{
			getInstance().initialize(appKey, adTypes);
		}

		public static void disableLocationPermissionCheck()
		{
			getInstance().disableLocationPermissionCheck();
		}

		public static bool show(int adTypes)
		{
			return getInstance().show(adTypes);
		}
	}
}
