using UnityEngine;

/// <summary>
/// SponsorManager.Start trims AppId and AppSignature; the enabled flag sets ChartBoost_Work.
/// </summary>
public class ChartboostComponent : MonoBehaviour {
    public string AppId;
    public string AppSignature;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
