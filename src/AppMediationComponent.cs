using UnityEngine;

/// <summary>
/// Key is trimmed and sent as AppMediation_AppId; enabled sets AppMediation_Work.
/// </summary>
public class AppMediationComponent : MonoBehaviour {
    public string Key;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
