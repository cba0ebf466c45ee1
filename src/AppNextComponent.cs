using UnityEngine;

/// <summary>
/// SponsorManager.Start trims the three IDs; the enabled flag sets Appnext_Work.
/// </summary>
public class AppNextComponent : MonoBehaviour {
    public string Interstitial;
    public string RewardedVideo;
    public string Video;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
