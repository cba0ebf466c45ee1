using UnityEngine;

/// <summary>
/// SponsorManager.Start trims all four IDs; the enabled flag becomes AdMob_Work.
/// </summary>
public class AdMobComponent : MonoBehaviour {
    public string AppID;
    public string Interstitial;
    public string Rewarded;
    public string Banner;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
