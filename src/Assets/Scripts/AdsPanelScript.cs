/*
 * Builds a panel of buttons, one for each sponsor ad that SponsorManager reports, grouped into one
 * row per sponsor, and colours them to show which ads can be shown now. Start hooks up a refresh
 * button and starts a coroutine that waits until the SDK reports it is initialised, then builds
 * the rows once. Each Refresh puts every button back to the not-available look, removes its
 * listeners, and then recolours and rewires only the ads in the available list, so that a click
 * shows that ad. The Buttons list links building and refreshing, and buttons are matched by
 * GameObject name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

public class AdsPanelScript : MonoBehaviour {

	public Color Button_NotAvailableColor;
	public Color Button_AvailableColor;
	public Color Text_NotAvailableColor;
	public Color Text_AvailableColor;

	public int ButtonFontSize = 25;

	List<GameObject> Buttons = new List<GameObject>();

	// Use this for initialization
	void Start () {

		// Inspector colours can be saved with zero alpha, so alpha is forced to opaque before any
		// button uses them.
		Button_NotAvailableColor.a = 1;
		Button_AvailableColor.a = 1;
		Text_NotAvailableColor.a = 1;
		Text_AvailableColor.a = 1;
		try
		{
			// The button is found by its scene object name; if no such object exists, the
			// exception is logged and the panel still builds, just with no way to refresh.
			GameObject.Find("RefreshButton").GetComponent<Button>().onClick.AddListener(() => { Refresh();});
		}catch(Exception e) { Debug.Log("UNITY: add refresh listener error: " + e.Message); }
		StartCoroutine(BuildCoroutine());
	}

	IEnumerator BuildCoroutine()
    {
		// IsInit also returns false on any SDK error, so this checks every two seconds until the
		// SDK answers true.
		while (!SponsorManager.I.IsInit)
		{
			Debug.Log("UNITY ... wait");
			yield return new WaitForSeconds(2);
		}
		BuildAdsButtons();
    }

	// Update is called once per frame
	void Update () {
		
	}

	void BuildAdsButtons()
	{
		Debug.Log("UNITY .. build buttons");
		try
		{
			var raw_list = SponsorManager.I.AllSponsors;
			var sponsor_ad_list = new List<Ad>();
			Debug.Log("UNITY: raw_list count: " + raw_list.Count);
			foreach (string raw_ad in raw_list)
			{
				// Each entry is expected in the form "<sponsor> <type>" with a single space; an
				// entry with no space throws at spl[1], and the catch below ends the rest of the
				// build.
				var spl = raw_ad.Split(' ');
				sponsor_ad_list.Add(new Ad { Sponsor = spl[0], Type = spl[1] });
			}
			// GroupBy keeps sponsors in the order they first appear; for example, entries "A
			// Banner", "B Video", "A Video" give row A with Banner and Video, then row B.
			var sponsor_groups = sponsor_ad_list.GroupBy(a => a.Sponsor)
				.Select(g => new { Name = g.Key, Count = g.Count(), Ads = g.Select(ads => ads) });

			Debug.Log("UNITY: groups count: " + sponsor_groups.Count());

			foreach (var sg in sponsor_groups)
			{
				GameObject row = (GameObject)Instantiate(Resources.Load("UI_Prefabs/Row"), this.transform);
				row.name = sg.Name;
				// The label cell reuses the Row prefab as a container; its min width of 100 keeps
				// sponsor names in a column, while the buttons cell takes the remaining width
				// through its flexible width.
				GameObject label = (GameObject)Instantiate(Resources.Load("UI_Prefabs/Row"), row.transform);
				label.name = sg.Name + "_label";
				Color white_alpha_1 = Color.white;
				white_alpha_1.a = 1;
				label.GetComponent<Image>().color = white_alpha_1;
				label.GetComponent<LayoutElement>().minWidth = 100;

				GameObject label_text = (GameObject)Instantiate(Resources.Load("UI_Prefabs/Text"), label.transform);
				Text text = label_text.GetComponent<Text>();

				text.text = sg.Name;
				text.fontSize = 30;
				text.color = Color.black;

				GameObject buttons = (GameObject)Instantiate(Resources.Load("UI_Prefabs/Row"), row.transform);
				buttons.name = sg.Name + "_buttons";
				buttons.GetComponent<LayoutElement>().flexibleWidth = 100;
				buttons.GetComponent<HorizontalLayoutGroup>().spacing = 3;
				foreach (var ad in sg.Ads)
				{
					GameObject button = (GameObject)Instantiate(Resources.Load("UI_Prefabs/Button"), buttons.transform);
					// The name rebuilds the raw "<sponsor> <type>" string, which is how Refresh
					// finds this button from the available list.
					button.name = ad.Sponsor + " " + ad.Type;
					Buttons.Add(button);
					button.GetComponent<Image>().color = Button_NotAvailableColor;
					Text button_text = button.GetComponentInChildren<Text>();
					button_text.text = ad.Type;
					button_text.fontSize = ButtonFontSize;
					button_text.color = Text_NotAvailableColor;
				}
			}

			// This button is not added to Buttons, so ResetButtons never recolours it or clears
			// its listener.
			GameObject hide_banner = (GameObject)Instantiate(Resources.Load("UI_Prefabs/Button"), this.transform);

			Text hide_banner_text = hide_banner.GetComponentInChildren<Text>();
			hide_banner_text.text = "HideBanner";
			hide_banner_text.fontSize = ButtonFontSize;
			hide_banner_text.color = Text_NotAvailableColor;

			hide_banner.GetComponent<Button>().onClick.AddListener(() => 
			{ 
				SponsorManager.I.HideBanner();
			});

		}catch(Exception e) { Debug.Log("UNITY: buildButtons main : "+ e.Message + " ::: "+ e.StackTrace); }
	}

	class Ad
	{
		public string Sponsor;
		public string Type;
	}


	void Refresh()
	{
		// Before initialisation nothing happens, so clicking refresh then leaves the panel
		// unchanged.
		if(SponsorManager.I.IsInit) {
			// Clearing listeners first stops repeated refreshes from stacking several ShowAd
			// handlers on one button.
			ResetButtons();
			var raw_list = SponsorManager.I.AvailableSponsors;
			Debug.Log("UNITY available sponsors count: " + raw_list.Count);

			foreach (string ad in raw_list)
			{
				try { 
					// An available name with no matching button gives null here, and the exception
					// on the next line is logged for that entry only, so the other ads still
					// update.
					GameObject ad_button = Buttons.Find(b => b.name == ad);
					ad_button.GetComponent<Image>().color = Button_AvailableColor;
					ad_button.GetComponentInChildren<Text>().color = Text_AvailableColor;
					
					ad_button.GetComponent<Button>().onClick.AddListener(()
						=> {
							// Only the background goes back to the not-available colour; the text
							// colour and the listener stay until the next Refresh.
							ad_button.GetComponent<Image>().color = Button_NotAvailableColor;
							SponsorManager.I.ShowAd(ad);
						}
					);
				}catch (Exception e) { Debug.Log("UNITY refresh cycle error: " + e.Message); }
			}
		}
	}

	/// <summary>
	/// Each button has its own try, so one destroyed or broken button does not stop the rest from
	/// being cleared.
	/// </summary>
	void ClearAllListeners()
	{
		try
		{
			foreach (GameObject b in Buttons)
			{
				try
				{
					b.GetComponent<Button>().onClick.RemoveAllListeners();
				}
				catch (Exception e) { Debug.Log("UNITY_ClearAllListeners cycle error: " + e.Message); }
			}
		}
		catch(Exception e) { Debug.Log("UNITY_ClearAllListeners error: " + e.Message); }
	}

	void ResetButtons()
	{
		Debug.Log("UNITY reset buttons");
		ClearAllListeners();
		foreach(GameObject b in Buttons)
		{
			try { 
				b.GetComponent<Image>().color = Button_NotAvailableColor;
				b.GetComponentInChildren<Text>().color = Text_NotAvailableColor;
			}catch(Exception e) { Debug.Log("UNITY reset buttons cycle error: "+e.Message); }
		}
	}
}
