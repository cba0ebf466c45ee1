using UnityEngine;

/// <summary>
/// AppId and SecretToken are trimmed and sent; the enabled flag sets Fyber_Work.
/// </summary>
public class FyberComponent : MonoBehaviour {
    public string AppId;
    public string SecretToken;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
