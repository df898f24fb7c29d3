/*
 * Declares the ad loader contract: LoadAd starts a request, and completion is reported through
 * either a failure event or a custom template loaded event.
 */
namespace GoogleMobileAds.Common
{
	public interface IAdLoaderClient
	{
		event global::System.EventHandler<global::GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event global::System.EventHandler<global::GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		void LoadAd(global::GoogleMobileAds.Api.AdRequest request);
	}
}
