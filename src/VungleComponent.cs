using UnityEngine;

/// <summary>
/// SponsorManager.Start trims all three IDs; the enabled flag sets Vungle_Work.
/// </summary>
public class VungleComponent : MonoBehaviour {
    public string AppId ;
    public string Interstitial ;
    public string Rewarded ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
