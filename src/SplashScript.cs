/*
 * Starts the ad SDKs, requests an interstitial, then loads "templeRun" three seconds later.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour {
			void Start() {
				AdMobAndroid.init ("ADMOB_PUBLISHER_ID");
				AppLovin.InitializeSdk();
				AdMobAndroid.requestInterstital ("ADMOB_INTERSTITIAL_ID");
		// The coroutine is looked up by its name string, so renaming await breaks this call.
		StartCoroutine ("await");
	}
	
	public IEnumerator await ()
	{
		// WaitForSeconds counts scaled time, so a zero timeScale would stall this wait.
		yield return new WaitForSeconds (3); 
		Application.LoadLevel ("templeRun");
		
	}
}
