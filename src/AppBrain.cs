using UnityEngine;

/// <summary>
/// Has no fields; only its enabled flag is sent, as AppBrain_Work.
/// </summary>
public class AppBrain : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
