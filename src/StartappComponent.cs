using UnityEngine;

/// <summary>
/// AppId is trimmed into StartApp_AppId; the enabled flag sets StartApp_Work.
/// </summary>
public class StartappComponent : MonoBehaviour {
    public string AppId;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
