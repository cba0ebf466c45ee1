// The start: does the Unity host's part. It builds the scene that the scripts expect, runs its frames,
// and takes the player's and the game's actions from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RalbeTia;
using com.quatemex.booster;
using com.unity3d.player;

public static class Program {

	public const float FrameTime = 0.125f;

	static AdsPanelScript panel;

	// The first argument is the extra "JSON" that the game is launched with (CashMagnet gives START).
	public static void Main (string[] args) {
		// No argument puts a null extra, as a launch not by CashMagnet.
		BuildScene (args.Length > 0 ? args[0] : null);
		Console.WriteLine (View ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			Console.WriteLine ("> " + line);
			// Act gives null once an action ran; then the view is printed.
			Console.WriteLine (Act (line) ?? View ());
		}
	}

	// The scene, as a scene file would hold it.
	public static void BuildScene (string json) {
		// New GameObjects join the current scene, so clear it first. The intent outlives scenes:
		// null here clears an earlier START.
		Engine.NewScene ();
		UnityPlayer.currentActivity.getIntent ().putExtra ("JSON", json);

		GameObject sponsors = new GameObject ("Sponsors");
		sponsors.AddComponent<SponsorManager> ();
		// Null unless adding SponsorManager put this component here.
		AdMobComponent admob = sponsors.GetComponent<AdMobComponent> ();
		// Padded on purpose: Settings should get these trimmed.
		admob.AppID = "  ca-app-pub-0000~1111 ";
		admob.Interstitial = "ca-app-pub-0000/2222";
		admob.Banner = " ca-app-pub-0000/3333";
		ChartboostComponent chartboost = sponsors.GetComponent<ChartboostComponent> ();
		chartboost.AppId = "cb-app";
		chartboost.AppSignature = "cb-signature";
		AdColonyComponent adcolony = sponsors.GetComponent<AdColonyComponent> ();
		adcolony.Interstitial = "vz-interstitial";
		adcolony.Rewarded = "vz-rewarded";
		sponsors.GetComponent<FyberComponent> ().enabled = false;

		new GameObject ("RefreshButton").AddComponent<Button> ();
		panel = new GameObject ("AdsPanel").AddComponent<AdsPanelScript> ();
		// View marks + on exact colour equality, so the two colours must differ.
		panel.Button_AvailableColor = new Color (0, 0.8f, 0);
		panel.Button_NotAvailableColor = new Color (0.5f, 0.5f, 0.5f);
		panel.Text_AvailableColor = Color.white;
		panel.Text_NotAvailableColor = Color.black;

		Text text = new GameObject ("CashMagnetText").AddComponent<Text> ();
		text.text = "CashMagnet";
		// Set before any frame, as Awake hands this Text to the booster's listener.
		new GameObject ("CashMagnet").AddComponent<ChangeCMTextScript> ().Text = text;
		new GameObject ("LoadingCircle").AddComponent<LoadingCircleScript1> ();
	}

	// Runs one action; gives what is wrong with it instead, when it can't.
	public static string Act (string line) {
		// Repeated spaces drop out; an empty line reaches the default case.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join (" ", words.Skip (1));
		switch (words.FirstOrDefault ()) {
		case "wait":
			if (!float.TryParse (rest, out float seconds))
				return "skipped, not a number of seconds: " + rest;
			// Rounds to whole 0.125 s frames: 1.875 gives 15, 0.1 gives 1, 0.05 none.
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++)
				Engine.Frame (FrameTime);
			break;
		case "click":
			Button button = UnityEngine.Object.FindObjectsOfType<Button> ()
				.FirstOrDefault (b => b.gameObject.name == rest || b.GetComponentInChildren<Text> ()?.text == rest);
			if (button == null)
				return "skipped, no button has the label " + rest;
			button.onClick.Invoke ();
			break;
		case "ad":
			// Position defaults to Default. Enum.TryParse also takes numbers no member has.
			if (!Enum.TryParse (words.ElementAtOrDefault (1), out AdType type) || !Enum.TryParse (words.ElementAtOrDefault (2) ?? "Default", out AdPosition position))
				return "skipped, unknown ad type or position: " + rest;
			EvveRex.ShowAd (type, position);
			break;
		case "hidebanner":
			EvveRex.BannerHide ();
			break;
		case "cache":
			if (!int.TryParse (rest, out int delay))
				return "skipped, not a number of seconds: " + rest;
			EvveRex.AutoCacheDelay (delay);
			break;
		case "test":
			EvveRex.Test ();
			break;
		case "init":
			EvveRex.Init (rest);
			break;
		case "cashmagnet":
			if (rest != "earned" && rest != "none")
				return "skipped, CashMagnet answers earned or none";
			ZGTC.Answer (rest == "earned");
			break;
		default:
			return "skipped, unknown action: " + line;
		}
		return null;
	}

	// What a player sees: the panel's rows, an ad button marked + when it has the available colour; the texts; the banner; the circle.
	static string View () {
		var lines = new List<string> ();
		foreach (Transform row in panel.transform) {
			// A childless row shows its own Text; otherwise the last child holds the ad buttons.
			Transform buttons = row.Cast<Transform> ().LastOrDefault ();
			if (buttons == null)
				lines.Add ("  [" + row.GetComponentInChildren<Text> ().text + "]");
			else
				lines.Add ("  " + row.gameObject.name + ": " + string.Join (" ", buttons.Cast<Transform> ().Select (b =>
					"[" + (b.GetComponent<Image> ().color.Equals (panel.Button_AvailableColor) ? "+" : "-") + b.GetComponentInChildren<Text> ().text + "]")));
		}
		lines.Add ("CashMagnet text: " + GameObject.Find ("CashMagnetText").GetComponent<Text> ().text);
		lines.Add ("banner shows: " + EvveRex.BannerIsShowed ());
		lines.Add ("loading circle: " + GameObject.Find ("LoadingCircle").transform.eulerAngles.y + " degrees");
		return string.Join ("\n", lines);
	}
}
