// Stand-in for the Appodeal ad SDK: the client interface that the API calls.
namespace AppodealAds.Unity.Common
{
	public interface IAppodealAdsClient
	{
		void initialize(string appKey, int adTypes);

		void disableLocationPermissionCheck();

		bool show(int adTypes);
	}
}
