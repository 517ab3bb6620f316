using AppodealAds.Unity.Common;
using AppodealAds.Unity.Android;

namespace AppodealAds.Unity
{
    internal class AppodealAdsClientFactory
    {
        #region Internal Methods

        /// <summary>
        /// Get appodeal API client.
        /// </summary>
        /// <returns>Allways return Android API client.</returns>
        internal static IAppodealAdsClient GetAppodealAdsClient()
        {
            // Only the Android client is ever returned; no platform check is made.
            return new AndroidAppodealClient();
        }

        #endregion
    }
}
