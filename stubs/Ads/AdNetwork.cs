// Stand-in (plain) for the mobile ad network SDK: no ad ever loads, so none is shown or clicked.
using System;

namespace GoogleMobileAds.Api
{
	public static class AdNetwork
	{
		// onLoaded(false): the banner failed to load. onLeftApp: a click left the app (never here).
		public static void ShowBanner(Action<bool> onLoaded, Action onLeftApp)
		{
			if (onLoaded != null) onLoaded(false);
		}

		public static void HideBanner() { }

		// onLoaded(false): the interstitial failed to load.
		public static void RequestInterstitial(Action<bool> onLoaded)
		{
			if (onLoaded != null) onLoaded(false);
		}

		// Shows a loaded interstitial; onClosed(leftApp) when it goes away. False: nothing to show.
		public static bool ShowInterstitial(Action<bool> onClosed)
		{
			return false;
		}
	}
}
