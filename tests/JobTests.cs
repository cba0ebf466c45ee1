// One short test a job, on the scene that the example builds and through its actions; one at a time, as the engine's state is static.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RalbeTia;
using com.mediation.sdk;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test rebuilds the example's scene through Program.BuildScene, drives it with the same
/// action lines the example reads, and then checks the mediation settings, the panel's rows and
/// colours, the banner, the CashMagnet text or the circle's angle. The engine's lists, the Settings
/// fields and the SDK instance are static, so the assembly attribute runs the tests one at a time.
/// </summary>
public class JobTests {

	static AdsPanelScript Panel { get { return GameObject.Find ("AdsPanel").GetComponent<AdsPanelScript> (); } }
	static Color Colour (string button) { return GameObject.Find (button).GetComponent<Image> ().color; }
	static string CashMagnetText { get { return GameObject.Find ("CashMagnetText").GetComponent<Text> ().text; } }

	/// <summary>
	/// A wait of one FrameTime rounds to exactly one frame, which sends Awake, Start and then
	/// Update to every script the scene added.
	/// </summary>
	static void Start (string json = null) {
		Program.BuildScene (json);
		Program.Act ("wait " + Program.FrameTime);
	}

	[Fact]
	public void SponsorManagerHandsTheTrimmedIdsToTheSdkAndStartsIt () {
		Start ();
		// The scene set these ids with spaces around them; AdColony's app id is empty because
		// AddComponent turns every unset public string field into "".
		Assert.Equal ("ca-app-pub-0000~1111", Settings.AdMob_AppId);
		Assert.Equal ("ca-app-pub-0000/3333", Settings.AdMob_Banner);
		Assert.Equal ("", Settings.AdColony_AppId);
		Assert.True (Settings.AdMob_Work);
		Assert.False (Settings.Fyber_Work);
		Assert.True (SponsorManager.I.IsInit);
		// AdColony has Interstitial and Rewarded units set, so it gives two entries; sponsors
		// without unit settings give one Interstitial.
		Assert.Equal (new[] { "AdColony Interstitial", "AdColony RewardedVideo", "AdMob Interstitial", "AdMob Banner", "AppBrain Interstitial",
			"Applovin Interstitial", "Appodeal Interstitial", "ChartBoost Interstitial", "RevMob Interstitial", "StartApp Interstitial",
			"UnityAds Interstitial", "AppMediation Interstitial" }, SponsorManager.I.AllSponsors);
		// Only sponsors whose app id setting is not "" remain; AppBrain has no such setting, so
		// its lookup gives null and it stays.
		Assert.Equal (new[] { "AdMob Interstitial", "AdMob Banner", "AppBrain Interstitial", "ChartBoost Interstitial" }, SponsorManager.I.AvailableSponsors);
	}

	[Fact]
	public void PanelBuildsARowOfButtonsForEachWorkingSponsorAndAHideBannerButton () {
		Start ();
		var rows = Panel.transform.Cast<Transform> ().ToList ();
		// The last row is the HideBanner row, which has no child holding buttons.
		Assert.Equal (new[] { "AdColony", "AdMob", "AppBrain", "Applovin", "Appodeal", "ChartBoost", "RevMob", "StartApp", "UnityAds", "AppMediation" },
			rows.SkipLast (1).Select (row => row.gameObject.name));
		Assert.Equal (new[] { "AdMob Interstitial", "AdMob Banner" }, rows[1].Cast<Transform> ().Last ().Cast<Transform> ().Select (b => b.gameObject.name));
		Assert.Equal (Panel.Button_NotAvailableColor, Colour ("AdMob Banner"));
		Assert.Equal (Panel.Text_NotAvailableColor, GameObject.Find ("AdMob Banner").GetComponentInChildren<Text> ().color);
		Assert.Equal ("HideBanner", rows.Last ().GetComponentInChildren<Text> ().text);
	}

	[Fact]
	public void RefreshColoursTheLoadedAdsAndAClickShowsOne () {
		Start ();
		Program.Act ("click RefreshButton");
		Assert.Equal (Panel.Button_AvailableColor, Colour ("AdMob Interstitial"));
		Assert.Equal (Panel.Text_AvailableColor, GameObject.Find ("AdMob Interstitial").GetComponentInChildren<Text> ().color);
		Assert.Equal (Panel.Button_NotAvailableColor, Colour ("AdColony Interstitial"));
		// A shown non-banner ad is spent until the clock passes now plus the cache delay, and that
		// delay starts at infinity.
		Program.Act ("click AdMob Interstitial");
		Program.Act ("click RefreshButton");
		Assert.Equal (Panel.Button_NotAvailableColor, Colour ("AdMob Interstitial"));
		Assert.Equal (Panel.Button_AvailableColor, Colour ("AppBrain Interstitial"));
	}

	[Fact]
	public void HideBannerHidesABannerShownFromThePanel () {
		Start ();
		Program.Act ("click RefreshButton");
		Program.Act ("click AdMob Banner");
		Assert.True (EvveRex.BannerIsShowed ());
		Program.Act ("click HideBanner");
		Assert.False (EvveRex.BannerIsShowed ());
	}

	[Fact]
	public void CashMagnetTextShowsTwoSecondsAfterALaunchByCashMagnetAndFollowsItsAnswers () {
		Start ("START");
		// The start frame plus 15 frames brings the clock to 2 s after Start ran, so the text is
		// unchanged; the 17th frame brings the change.
		Program.Act ("wait 1.875");
		Assert.Equal ("CashMagnet", CashMagnetText);
		Program.Act ("wait " + Program.FrameTime);
		Assert.Equal (ChangeCMTextScript.CM_text, CashMagnetText);
		// Answer(false) calls the listener's MCNR, and Answer(true) calls its MCR.
		Program.Act ("cashmagnet none");
		Assert.Equal (ChangeCMTextScript.CM_NoResponse_Test, CashMagnetText);
		Program.Act ("cashmagnet earned");
		Assert.Equal (ChangeCMTextScript.CM_text, CashMagnetText);

		// Without the START extra, the text stays the same even after 3 s.
		Start ();
		Program.Act ("wait 3");
		Assert.Equal ("CashMagnet", CashMagnetText);
	}

	[Fact]
	public void EvveRexShowsAdsByTypeAndReloadsThemAfterTheCacheDelay () {
		Start ();
		Program.Act ("ad Banner Top");
		Assert.True (EvveRex.BannerIsShowed ());
		Program.Act ("hidebanner");
		Assert.False (EvveRex.BannerIsShowed ());
		Program.Act ("test");
		Assert.DoesNotContain ("ChartBoost Interstitial", SponsorManager.I.AvailableSponsors);
		Program.Act ("cache 2");
		Program.Act ("ad Interstitial");
		Assert.DoesNotContain ("AdMob Interstitial", SponsorManager.I.AvailableSponsors);
		// 16 frames reach the spent time exactly, and Time.time < at fails, so the ad counts
		// again.
		Program.Act ("wait 2");
		Assert.Contains ("AdMob Interstitial", SponsorManager.I.AvailableSponsors);
		// Initialize clears every spent ad, including ChartBoost's, which had been spent with no
		// end.
		Program.Act ("init app");
		Assert.True (EvveRex.IsInitializedSDK ());
		Assert.Contains ("ChartBoost Interstitial", SponsorManager.I.AvailableSponsors);
	}

	[Fact]
	public void LoadingCircleTurnsByRotateFactorDegreesASecondAroundY () {
		Start ();
		Program.Act ("wait 1.5");
		GameObject circle = GameObject.Find ("LoadingCircle");
		// Start's frame plus 12 frames is 13 × 0.125 = 1.625 s of turning.
		Assert.Equal (new Vector3 (0, circle.GetComponent<LoadingCircleScript1> ().RotateFactor * (1.5f + Program.FrameTime), 0), circle.transform.eulerAngles);
	}

	[Fact]
	public void TheStartSkipsWhatItCannotRun () {
		Start ();
		Assert.All (new[] { "", "jump", "wait soon", "ad Popup", "ad Banner Left", "click Nothing", "cache later", "cashmagnet maybe" },
			line => Assert.StartsWith ("skipped", Program.Act (line)));
		// A null result means the action ran.
		Assert.Null (Program.Act ("click HideBanner"));
	}
}
