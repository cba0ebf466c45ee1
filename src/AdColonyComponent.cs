using UnityEngine;

/// <summary>
/// SponsorManager.Start trims these values and sends its enabled flag as AdColony_Work.
/// </summary>
public class AdColonyComponent : MonoBehaviour {
    public string APP_ID;
    public string Interstitial;
    public string Rewarded;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
