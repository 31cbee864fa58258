// Plain stand-ins for the ad services: Chartboost (CBBinding), Heyzap (HeyzapAds, HZInterstitialAd),
// Leadbolt (AdController), the Google ads banner script (GoogleMobileAdsDemoScript) and the Android
// interstitial plug-in (com.example.googleplayplugin.playads) that scripts reach through
// AndroidJavaObject. No ad is fetched or shown: each call prints a line saying what was asked.
using System;
using System.Linq;
using System.Reflection;

namespace Chartboost
{
	public static class CBBinding
	{
		public static void init (string appId, string appSignature) { UnityEngine.Debug.Log("[Chartboost] init"); }
		public static void showInterstitial (string location) { UnityEngine.Debug.Log("[Chartboost] showInterstitial " + location); }
	}
}

namespace com.example.googleplayplugin
{
	/// <summary>The Android interstitial plug-in: an ad asked for counts as loaded at once.</summary>
	public class playads
	{
		bool loaded;
		public void playintads (string unitId) { loaded = true; UnityEngine.Debug.Log("[playads] load interstitial"); }
		public bool isInterstitialLoaded () { return loaded; }
		public void displayInterstitial () { UnityEngine.Debug.Log("[playads] display interstitial"); }
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start (string publisherId, int options) { UnityEngine.Debug.Log("[Heyzap] start"); }
}

public static class HZInterstitialAd
{
	public static void show (string tag) { UnityEngine.Debug.Log("[Heyzap] show interstitial"); }
}

public static class AdController
{
	public const int TYPE_DISPLAY = 1;
	public static void initAdWithSectionId (string sectionId, int type) { UnityEngine.Debug.Log("[AdController] init " + sectionId); }
	public static void loadAdToCache () { UnityEngine.Debug.Log("[AdController] loadAdToCache"); }
	public static void loadAd () { UnityEngine.Debug.Log("[AdController] loadAd"); }
}

/// <summary>The Google ads banner script: shows the banner on Start; prints when it shows or hides.</summary>
public class GoogleMobileAdsDemoScript : UnityEngine.MonoBehaviour
{
	internal static bool bannerShown;

	void Start () { ShowBanner(); }

	public static void ShowBanner ()
	{
		if (!bannerShown) UnityEngine.Debug.Log("[Banner] shown");
		bannerShown = true;
	}

	public static void HideBanner ()
	{
		if (bannerShown) UnityEngine.Debug.Log("[Banner] hidden");
		bannerShown = false;
	}
}

namespace UnityEngine
{
	/// <summary>Makes the stand-in class of that full name and calls its methods.</summary>
	public class AndroidJavaObject
	{
		readonly object instance;

		public AndroidJavaObject (string className, params object[] args)
		{
			instance = Activator.CreateInstance(Host.TypeNamed(className), args);
		}

		public void Call (string methodName, params object[] args) { Call<object>(methodName, args); }

		public T Call<T> (string methodName, params object[] args)
		{
			MethodInfo m = instance.GetType().GetMethods().First(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			return (T)m.Invoke(instance, args);
		}
	}
}
