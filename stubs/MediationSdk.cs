// Stand-in for the ad-mediation SDK's Java classes com.mediation.sdk.Settings and com.mediation.sdk.Developers.RalbeTia, not the SDK:
// it reaches no ad network. It offers each working sponsor's ads from what SponsorManager put into Settings, shows an ad by logging it,
// and keeps which ads are spent and whether a banner shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace java.util {
	public class ArrayList<E> : List<E> {
		public int size () { return Count; }
		public E get (int index) { return this[index]; }
	}
}

namespace com.mediation.sdk {
	// The settings that SponsorManager.Start sets, spelt as it spells them.
	public class Settings {
		public static string Appodeal_AppId, Appnext_Interstitial, Appnext_Rewarded, Appnext_Video,
			AdMob_AppId, AdMob_Interstitial, AdMob_Rewarded, AdMob_Banner, AdColony_AppId, AdColony_Interstitial, AdColony_Rewarded,
			Applovin_AppId, Vungle_AppId, Vungle_Rewarded, Vungle_Interstitial, StartApp_AppId, RevMob_AppId, Fyber_AppId, Fyber_SecretToken,
			ChartBoost_AppId, ChartBoost_Signature, UnityAds_AppId, AppMediation_AppId, DisplayIO_AppId, DisplayIO_Interstitial, DisplayIO_Rewarded;
		public static bool AdColony_Work, AdMob_Work, AppBrain_Work, Applovin_Work, Appnext_Work, Appodeal_Work, ChartBoost_Work,
			Fyber_Work, RevMob_Work, StartApp_Work, UnityAds_Work, Vungle_Work, AppMediation_Work, DisplayIO_Work;
	}
}

namespace com.mediation.sdk.Developers {
	public class RalbeTia {
		static RalbeTia sdk = new RalbeTia ();
		// Each unit setting, and the type of ad it offers, named as EvveRex's AdType names them.
		static string[] units = { "Interstitial", "Rewarded", "Video", "Banner" };
		static string[] types = { "Interstitial", "RewardedVideo", "Video", "Banner" };

		bool initialized, banner;
		float cacheDelay = float.PositiveInfinity;
		// A spent ad, and when it loads again on the engine's clock.
		Dictionary<string, float> loadsAgain = new Dictionary<string, float> ();

		public static RalbeTia instance () { return sdk; }

		public void Initialize (android.app.Activity activity, string appid) {
			initialized = true;
			banner = false;
			loadsAgain.Clear ();
		}

		public bool isInitializedSDK () { return initialized; }

		// "Sponsor Type" for each ad of each working sponsor; a sponsor with no unit setting offers one Interstitial.
		public java.util.ArrayList<string> GetAllSponsors () {
			var ads = new java.util.ArrayList<string> ();
			foreach (FieldInfo work in typeof (Settings).GetFields ())
				if (work.Name.EndsWith ("_Work") && (bool)work.GetValue (null)) {
					string sponsor = work.Name.Replace ("_Work", "");
					string[] ids = Array.ConvertAll (units, unit => Setting (sponsor + "_" + unit));
					if (ids.All (id => id == null))
						ads.Add (sponsor + " Interstitial");
					for (int i = 0; i < units.Length; i++)
						if (!string.IsNullOrEmpty (ids[i]))
							ads.Add (sponsor + " " + types[i]);
				}
			return ads;
		}

		// Those whose sponsor has its app id set (or has no such setting, as AppBrain) and that are not spent.
		public java.util.ArrayList<string> GetAvailableSponsors () {
			var ads = new java.util.ArrayList<string> ();
			ads.AddRange (GetAllSponsors ().Where (ad => Setting (ad.Split (' ')[0] + "_AppId") != ""
				&& !(loadsAgain.TryGetValue (ad, out float at) && Time.time < at)));
			return ads;
		}

		// ad: "Sponsor Type", a bare type, a sponsor's name or "Any"; the first available ad that matches is shown.
		public void ShowAd (string ad, int position) {
			string shown = GetAvailableSponsors ().FirstOrDefault (a => ad == "Any" || a == ad || a.Split (' ').Contains (ad));
			if (shown == null) {
				Console.WriteLine ("RalbeTia: no ad available for " + ad);
				return;
			}
			Console.WriteLine ("RalbeTia: shows " + shown + " at position " + position);
			if (shown.EndsWith (" Banner"))
				banner = true;
			else
				loadsAgain[shown] = Time.time + cacheDelay;
		}

		public void BannerHide () { banner = false; }
		public bool BannerIsShowed () { return banner; }
		public void AutoCacheDelay (int sec) { cacheDelay = sec; }
		public void ChartBoost () { ShowAd ("ChartBoost", 0); }

		static string Setting (string name) { return (string)typeof (Settings).GetField (name)?.GetValue (null); }
	}
}
