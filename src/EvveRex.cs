/*
 * Static wrapper over the same Java SDK singleton, with enums for ad kinds and screen positions.
 * The static constructor fetches the instance once; if that fails, instance stays null and every
 * method then throws when used.
 */
using UnityEngine;

namespace RalbeTia {
	public enum AdType{ Interstitial, RewardedVideo, Video, Banner, Any }

	public enum AdPosition{
		Top = 0x10, // 16 ( Gravity.TOP )
		Bottom = 0x08, // 8 ( Gravity.BOTTOM )
		Default = -0x20 // -32
	}

    public static class EvveRex {

		static AndroidJavaObject instance;

		static EvveRex (){
			try {
				AndroidJavaClass cls = new AndroidJavaClass ("com.mediation.sdk.Developers.RalbeTia");

				instance = cls.CallStatic<AndroidJavaObject> ("instance");
			} catch {
			}
		}

		static bool change;

		/// <summary>
		/// The enum name is sent as text, so AdType.RewardedVideo becomes "RewardedVideo", and the
		/// position is sent as its integer value.
		/// </summary>
		public static void ShowAd (AdType ad, AdPosition position = AdPosition.Default){
			instance.Call ("ShowAd", ad.ToString (), (int)position);
			change = !change;

		}

		public static void ShowAd (string ad, int pos = (int)AdPosition.Default){
			instance.Call ("ShowAd", ad, pos);
		}

		public static void Init (string appid){

			AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
                
			// reference to your current Activity (object)
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			// Unlike SponsorManager.Start, this writes no settings first; only the current
			// activity and the given id are passed.
			instance.Call ("Initialize", activity, appid);
		}

		public static void BannerHide(){
			instance.Call ("BannerHide");
		}

		public static void Test(){
			instance.Call ("ChartBoost");
		}

		public static bool BannerIsShowed(){
			return instance.Call<bool>("BannerIsShowed");
		}

		public static void AutoCacheDelay(int sec){
			instance.Call ("AutoCacheDelay", sec);
		}


		public static bool IsInitializedSDK(){
			return instance.Call<bool> ("isInitializedSDK");
		}
    }
}
