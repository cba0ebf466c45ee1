using UnityEngine;
using System.Collections.Generic;
using System;
using RalbeTia;

/// <summary>
/// Every network component is required, so the GetComponent calls in Start always find one; Unity
/// adds any that are missing when this script is attached.
/// </summary>
[
RequireComponent(typeof(AdMobComponent)),
RequireComponent(typeof(AppNextComponent)),
RequireComponent(typeof(AppodealComponent)),
RequireComponent(typeof(AppBrain)),
RequireComponent(typeof(ApplovinComponent)),
RequireComponent(typeof(AdColonyComponent)),
RequireComponent(typeof(ChartboostComponent)),
RequireComponent(typeof(FyberComponent)),
RequireComponent(typeof(VungleComponent)),
RequireComponent(typeof(RevmobComponent)),
RequireComponent(typeof(StartappComponent)),
RequireComponent(typeof(UnityadsComponent)),
RequireComponent(typeof(AppMediationComponent)),
RequireComponent(typeof(DisplayIOComponent))]
public class SponsorManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so other scripts can read it from their Start onwards; a second instance in a
	/// scene overwrites it.
	/// </summary>
	public static SponsorManager I;

	/// <summary>
	/// Handle to the SDK's Java singleton; because it is obtained in Awake, it already exists when
	/// Start on this or any other object uses it.
	/// </summary>
	public AndroidJavaObject SDK;

	void Awake()
	{
		I = this;
		SDK = new AndroidJavaClass("com.mediation.sdk.Developers.RalbeTia").CallStatic<AndroidJavaObject>("instance");
	}

	// Use this for initialization
	void Start ()
    {
		AppNextComponent appnext = GetComponent<AppNextComponent>();
		AdMobComponent admob = GetComponent<AdMobComponent>();
		AppodealComponent appodeal = GetComponent<AppodealComponent>();
		AppBrain appbrain = GetComponent<AppBrain>();
		ApplovinComponent applovin = GetComponent<ApplovinComponent>();
		AdColonyComponent adcolony = GetComponent<AdColonyComponent>();
		ChartboostComponent chartboost = GetComponent<ChartboostComponent>();
		FyberComponent fyber = GetComponent<FyberComponent>();
		VungleComponent vungle = GetComponent<VungleComponent>();
		RevmobComponent revmob = GetComponent<RevmobComponent>();
		StartappComponent startapp = GetComponent<StartappComponent>();
		UnityadsComponent unityads = GetComponent<UnityadsComponent>();
		AppMediationComponent appmediation = GetComponent<AppMediationComponent>();
		DisplayIOComponent displayio = GetComponent<DisplayIOComponent>();


		using(AndroidJavaClass SettingsClass = new AndroidJavaClass("com.mediation.sdk.Settings"))
		{
			// Only spaces are trimmed, not tabs or newlines; a null field would throw here and
			// stop Start before Initialize is reached.
			SettingsClass.SetStatic<string>("Appodeal_AppId", appodeal.AppId.Trim(' '));
			
			SettingsClass.SetStatic<string>("Appnext_Interstitial", appnext.Interstitial.Trim(' '));
			SettingsClass.SetStatic<string>("Appnext_Rewarded", appnext.RewardedVideo.Trim(' '));
			SettingsClass.SetStatic<string>("Appnext_Video", appnext.Video.Trim(' '));

			SettingsClass.SetStatic<string>("AdMob_AppId", admob.AppID.Trim(' '));
			SettingsClass.SetStatic<string>("AdMob_Interstitial", admob.Interstitial.Trim(' '));
			SettingsClass.SetStatic<string>("AdMob_Rewarded", admob.Rewarded.Trim(' '));
			SettingsClass.SetStatic<string>("AdMob_Banner", admob.Banner.Trim(' '));

			SettingsClass.SetStatic<string>("AdColony_AppId", adcolony.APP_ID.Trim(' '));
			SettingsClass.SetStatic<string>("AdColony_Interstitial", adcolony.Interstitial.Trim(' '));
			SettingsClass.SetStatic<string>("AdColony_Rewarded", adcolony.Rewarded.Trim(' '));

			SettingsClass.SetStatic<string>("Applovin_AppId", applovin.Key.Trim(' '));
			
			SettingsClass.SetStatic<string>("Vungle_AppId", vungle.AppId.Trim(' '));
			SettingsClass.SetStatic<string>("Vungle_Rewarded", vungle.Rewarded.Trim(' '));
			SettingsClass.SetStatic<string>("Vungle_Interstitial", vungle.Interstitial.Trim(' '));

			SettingsClass.SetStatic<string>("StartApp_AppId", startapp.AppId.Trim(' '));
			
			SettingsClass.SetStatic<string>("RevMob_AppId", revmob.AppId.Trim(' '));
			
			SettingsClass.SetStatic<string>("Fyber_AppId", fyber.AppId.Trim(' '));
			SettingsClass.SetStatic<string>("Fyber_SecretToken", fyber.SecretToken.Trim(' '));

			SettingsClass.SetStatic<string>("ChartBoost_AppId", chartboost.AppId.Trim(' '));
			SettingsClass.SetStatic<string>("ChartBoost_Signature", chartboost.AppSignature.Trim(' '));

			SettingsClass.SetStatic<string>("UnityAds_AppId", unityads.AppId.Trim(' '));

			SettingsClass.SetStatic<string>("AppMediation_AppId", appmediation.Key.Trim(' '));

			SettingsClass.SetStatic<string>("DisplayIO_AppId", displayio.App_Id.Trim(' '));
			SettingsClass.SetStatic<string>("DisplayIO_Interstitial", displayio.Interstitial_Id.Trim(' '));
			SettingsClass.SetStatic<string>("DisplayIO_Rewarded", displayio.Rewarded_Id.Trim(' '));

			// Each network's flag is its component's enabled checkbox, so unticking a component in
			// the inspector sends false while its ids are still sent above.
			SettingsClass.SetStatic<bool>("AdColony_Work", adcolony.enabled);
			SettingsClass.SetStatic<bool>("AdMob_Work", admob.enabled);
			SettingsClass.SetStatic<bool>("AppBrain_Work", appbrain.enabled);
			SettingsClass.SetStatic<bool>("Applovin_Work", applovin.enabled);
			SettingsClass.SetStatic<bool>("Appnext_Work", appnext.enabled);
			SettingsClass.SetStatic<bool>("Appodeal_Work", appodeal.enabled);
			SettingsClass.SetStatic<bool>("ChartBoost_Work", chartboost.enabled);
			SettingsClass.SetStatic<bool>("Fyber_Work", fyber.enabled);
			SettingsClass.SetStatic<bool>("RevMob_Work", revmob.enabled);
			SettingsClass.SetStatic<bool>("StartApp_Work", startapp.enabled);
			SettingsClass.SetStatic<bool>("UnityAds_Work", unityads.enabled);
			SettingsClass.SetStatic<bool>("Vungle_Work", vungle.enabled);
			SettingsClass.SetStatic<bool>("AppMediation_Work", appmediation.enabled);
			SettingsClass.SetStatic<bool>("DisplayIO_Work", displayio.enabled);
		}

		// Initialize comes only after every setting has been written; the activity passed to it is
		// Unity's current Android activity.
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		
		// reference to your current Activity (object)
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		// The second argument is a fixed string, not any of the ids read from the components.
		SDK.Call("Initialize", activity, "test");

    }
	

	// Update is called once per frame
	void Update ()
    {

	}

	/// <summary>
	/// Each read makes a fresh set of Java calls: one for the list, one for its size and one per
	/// element. Any failure returns an empty list instead of throwing, so an empty result can mean
	/// either no sponsors or an SDK error.
	/// </summary>
	public List<string> AllSponsors
	{
		get
		{
			try
			{
				AndroidJavaObject listJO = SDK.Call<AndroidJavaObject>("GetAllSponsors");
				int count = listJO.Call<int>("size");
				Debug.Log("UNITY listJO count: " + count);
				List<string> output = new List<string>();
				for (int i = 0; i < count; i++)
				{
					string sponsor = listJO.Call<string>("get", i);
					output.Add ( sponsor );
				}
				return output;
			}
			catch (Exception e) { Debug.Log("UNITY AllSponsors error: " + e.Message); }
			return new List<string>();
		}
	}

	/// <summary>
	/// Same conversion as AllSponsors, but guarded by IsInit, and errors are dropped without a log;
	/// before initialisation it returns an empty list.
	/// </summary>
	public List<string> AvailableSponsors
	{
		get
		{
			try
			{
				if ( IsInit ) {
					AndroidJavaObject listJO = SDK.Call<AndroidJavaObject>("GetAvailableSponsors");
					int count = listJO.Call<int>("size");
					Debug.Log("UNITY listJO count: " + count);
					List<string> output = new List<string>();
					for (int i = 0; i < count; i++)
					{
						string sponsor = listJO.Call<string>("get", i);
						output.Add ( sponsor );
					}
					return output;
				}
			}
			catch (Exception) { }
			return new List<string>();
		}
	}

	/// <summary>
	/// Any exception, for example SDK being null when not running on Android, reads as not
	/// initialised.
	/// </summary>
	public bool IsInit
	{
		get
		{
			try
			{
				return SDK.Call<bool>("isInitializedSDK");
			}
			catch (Exception) { }
			return false;
		}
	}

	public void ShowAd(string adname)
	{
		try
		{
			// The ad name is passed on as given, such as the "sponsor type" strings from
			// AllSponsors, together with the default position value.
			SDK.Call("ShowAd", adname, (int)AdPosition.Default);
		}
		catch (Exception e) { Debug.Log("UNITY ShowAd error: " + e.Message); }
	}

	public void HideBanner()
	{
		try
		{
			
			// Errors are logged, not rethrown, so a UI button that calls this cannot throw into
			// Unity's event system.
			SDK.Call("BannerHide");
		}
		catch (Exception e) { Debug.Log("UNITY HideBanner error: " + e.Message); }
	}

}
