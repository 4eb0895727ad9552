/*
 * Opens the Android share sheet with a plain-text message. A click handler starts a coroutine that
 * waits for the frame to end. The coroutine then builds an ACTION_SEND intent carrying subject and
 * body as extras, wraps it in a chooser titled "Share Via" and starts it from the current Unity
 * activity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShareMyGame : MonoBehaviour {

	public string subject="Subject text";
	public string body="https://play.google.com/store/apps/details?id=com.example.sampleapp";

	public void OnAndroidTextSharingClick(){
		StartCoroutine (ShareAndroidText ());
	}
	IEnumerator ShareAndroidText(){
		yield return new WaitForEndOfFrame ();

		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");

		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

		// The current activity is read from the Unity player class's static field, and
		// startActivity has to be called on that activity.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
	}

	public void OniOSTextSharingClick(){
		// iOS Functionality.
	}

	public void RateUs(){
		
	}

}
