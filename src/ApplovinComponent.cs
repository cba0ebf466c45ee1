using UnityEngine;

/// <summary>
/// Key is trimmed and sent as Applovin_AppId; enabled sets Applovin_Work.
/// </summary>
public class ApplovinComponent : MonoBehaviour {
    public string Key;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
