using UnityEngine;

/// <summary>
/// SponsorManager.Start trims AppId into Appodeal_AppId; the enabled flag sets Appodeal_Work.
/// </summary>
public class AppodealComponent : MonoBehaviour {
    public string AppId;
    public bool TestMode;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
