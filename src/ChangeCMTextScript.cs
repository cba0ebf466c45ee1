/*
 * Shows a message in a Text field when the app was started with an intent extra "JSON" equal to
 * "START", and registers a Java callback that can replace that message later. Awake reads the
 * intent and, on a match, registers a TC proxy with a Java class; it then starts a coroutine that
 * writes the message after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ChangeCMTextScript : MonoBehaviour {

	public Text Text;

	public const string CM_text = "Stay tuned and earn your points";
	public const string CM_NoResponse_Test = "No points are earned right now. Please, check CashMagnet :(";

	bool android = false;
	bool launchedByCashMagnet = false;

	public bool ForceDebug = false;

	void Awake () {
		android = true;
		// reference to an Android 'UnityPlayer' (singleton)
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
        
		// reference to your current Activity (object)
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        
		// fetch the ChildActivity's Intent
		AndroidJavaObject intent = activity.Call<AndroidJavaObject>("getIntent");

		string json = intent.Call<string>("getStringExtra", "JSON");

		// A missing extra comes back as null, which fails this comparison, so neither the callback
		// nor the delayed message is set up.
		if (json == "START") {
			launchedByCashMagnet = true;
			try {
				AndroidJavaClass ZGTC = new AndroidJavaClass ("com.quatemex.booster.ZGTC");
				ZGTC.SetStatic<bool> ("iNTC", true);
				ZGTC.CallStatic ("SetTch", new TC (Text));
			} catch(Exception e) { Debug.Log("UNITY: ZGTC error: " + e.Message); }
		}
		StartCoroutine (ChangeTextOnDelay ());
	}

	void Start () {
		
	}

	IEnumerator ChangeTextOnDelay () {
		yield return new WaitForSeconds (2);
		if (Text != null) {
			try {
				if (android) {
					if (launchedByCashMagnet) {
						Text.text = CM_text;
					}
				} else {
					if (ForceDebug) {
						Text.text = CM_text;
					}
				}
			} catch (Exception e) {
				Debug.Log ("UNITY Exception: " + e.Message);
			}
		}
	}

	public class TC: AndroidJavaProxy{

		private Text t;

		/// <summary>
		/// The base string names the Java interface this proxy implements; Java calls MCR and MCNR
		/// by name, and each one replaces the text and ignores failures such as a destroyed Text.
		/// </summary>
		public TC(Text text): base("com.quatemex.booster.ZGTC$Tch"){
			t = text;
		}

		public void MCR(){
			try{
				t.text = ChangeCMTextScript.CM_text;
			}
			catch(Exception){
			}
		}

		public void MCNR(){
			try{
				t.text = ChangeCMTextScript.CM_NoResponse_Test;
			}
			catch(Exception){
			}
		}
	}
}
