// Stand-in for the ad SDK (SelteMex): no ad server can be reached here, so each call prints what
// was asked with its arguments. TenlogixAds and MelrovikAds are one facade under two names.
using System;
using UnityEngine;

namespace SelteMex
{
	public class MelrovikAds
	{
		public const int ScreenOrientation_Landscape = 0;
		public const int ScreenOrientation_Portrait = 1;
		public const int BannerTopLeftPosition = 0;
		public static bool melrovikAdsSdk_initialized;
		internal static bool adsRemoved;

		private static void Say(string call) { Console.WriteLine("Ads: " + call); }

		/// <summary>
		/// Marks the SDK configured; with no ad server here, the handler is told that the call failed.
		/// </summary>
		public static void configAds(bool testMode, string appPackage, string appName, string appVersion, NetworkHandler handler, int orientation, bool demographics, bool remarketing, string remarketingTag)
		{
			melrovikAdsSdk_initialized = true;
			Say("configAds(" + string.Join(", ", testMode, appPackage, appName, appVersion, "brand " + AdIDs.Brand, "orientation " + orientation, demographics, remarketing, remarketingTag) + ")");
			handler.handlerDelegate.NetworkCallFailure("No ad server can be reached");
		}

		public static void init(string data) { Say("init(" + (data ?? "null") + ")"); }
		public static void getBanner(string placement, int position, bool show) { Say("getBanner(" + placement + ", " + position + ", " + show + ")"); }
		public static void getExitAd(string placement) { Say("getExitAd(" + placement + ")"); }
		public static void logScreen(string screen) { Say("logScreen(" + screen + ")"); }
		public static void RateApp() { Say("RateApp()"); }
		public static void OpenMoreApps() { Say("OpenMoreApps()"); }
		public static void onApplicationPause(bool isPaused) { Say("onApplicationPause(" + isPaused + ")"); }
		public static void onApplicationResume() { Say("onApplicationResume()"); }
		public static void onApplicationQuit() { Say("onApplicationQuit()"); }
		public static bool areAllAdsRemoved() { return adsRemoved; }

		public static void removeAllAds()
		{
			adsRemoved = true;
			Say("removeAllAds()");
		}

		public static void getInterestitial(string placement)
		{
			Say(adsRemoved ? "no interstitial " + placement + ": ads removed" : "getInterestitial(" + placement + ")");
		}
	}

	public class TenlogixAds : MelrovikAds { }

	public static class AdIDs
	{
		public static string iOSGameID;
		public static string Brand;
	}

	public static class UtilsPelderixSdk
	{
		public static bool isDebugOn;
	}

	public class NetworkHandler
	{
		internal PELDERIXNetworkHandlerDelegate handlerDelegate;

		public NetworkHandler(PELDERIXNetworkHandlerDelegate handlerDelegate) { this.handlerDelegate = handlerDelegate; }
	}
}
