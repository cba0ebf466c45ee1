using UnityEngine;

public class LoadingCircleScript1 : MonoBehaviour {
    
	public int RotateFactor = -100;
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        try { 
    		// Rotate takes degrees, so this turns RotateFactor degrees per second; the default
    		// -100 turns backwards.
    		Vector3 to = new Vector3(0, 1, 0);
    		transform.Rotate(to * Time.deltaTime * RotateFactor);
        }
        catch
        {
        }
    }
}
