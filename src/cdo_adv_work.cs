using UnityEngine;
using System;
using GoogleMobileAds.Api;

// Ads wrapper: banner and interstitial over the ad network, with the ad event flags the menus poll,
// the pause/resume times (whole seconds) and the interstitial reload timer.
public class cdo_adv_work : MonoBehaviour
{
	public static int g_n_BannerReceive 		= 0;	// 1 banner loaded
	public static int g_n_InterReceive 			= 0;	// 1 interstitial loaded
	public static int g_n_BannerLeaveApp 		= 0;	// 1 a banner click left the app; callers set 2
	public static int g_n_InterLeaveApp 		= 0;	// 1 an interstitial click left the app; callers set 0/2
	public static int g_n_InterPresentScreen 	= 0;	// 1 on screen, -1 ended without a click or failed
	public static float g_f_Time2ReloadInterAdv = 0f;
	public static long g_l_time_app_pause 		= 0;
	public static long g_l_time_app_resume 		= 0;

	// Made once by the menu scene; it outlives the scene loads.
	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	void Update()
	{
		g_f_Time2ReloadInterAdv += Time.deltaTime;
	}

	void OnApplicationPause(bool bPause)
	{
		long lNow = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		if (bPause) g_l_time_app_pause = lNow;
		else g_l_time_app_resume = lNow;
	}

	public static void Act_Show_Banner()
	{
		AdNetwork.ShowBanner(bLoaded => { g_n_BannerReceive = bLoaded ? 1 : 0; }, () => { g_n_BannerLeaveApp = 1; });
	}

	public static void Act_Hide_Banner()
	{
		AdNetwork.HideBanner();
	}

	public static void Act_Start_InterAd()
	{
		g_n_InterReceive = 0;
		AdNetwork.RequestInterstitial(bLoaded => {
			g_n_InterReceive = bLoaded ? 1 : 0;
			if (!bLoaded) g_n_InterPresentScreen = -1;
		});
	}

	public static void Act_Show_InterAd()
	{
		if (g_n_InterReceive == 1 && AdNetwork.ShowInterstitial(OnInterClosed))
		{
			g_n_InterPresentScreen = 1;
			return;
		}
		g_n_InterPresentScreen = -1;
	}

	private static void OnInterClosed(bool bLeftApp)
	{
		g_n_InterReceive = 0;
		if (bLeftApp) g_n_InterLeaveApp = 1;
		else g_n_InterPresentScreen = -1;
	}
}
