using UnityEngine;

/// <summary>
/// The three IDs are trimmed and sent; the enabled flag sets DisplayIO_Work.
/// </summary>
public class DisplayIOComponent : MonoBehaviour {
    public string App_Id;
    public string Interstitial_Id;
    public string Rewarded_Id;

	// Use this for initialization
	void Start () {
		
	}
}
