using UnityEngine;
using System.Collections;
/// <summary>
/// Main menu back handle script.
/// </summary>
public class MainMenuBackHandleScript : MonoBehaviour {

	bool backValue;
	public GameObject RateDialogBox;
	public ClickManagerScript clickManager;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
        // The AdMob interstitial is shown when loaded; otherwise AppLovin is used.
        AdMobAndroid.hideBanner(true);
		if(AdMobAndroid.isInterstitalReady())
		{
			AdMobAndroid.displayInterstital();
		}
		else 
		{
			AppLovin.ShowInterstitial();
		}
	}
	void OnEnable () {
		// Back is ignored for the first second after the menu appears.
		StartCoroutine ("WaitAndAllowBack");
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable () {
		backValue = false;
	}

	private IEnumerator WaitAndAllowBack() {
		yield return new WaitForSeconds(1.0F);
		backValue=true;
	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(Input.GetKey("escape"))  {
			// Each back press that quits or opens the dialog adds 1 to "rateapp". The dialog shows
			// on even, non-zero counts such as 2, 4 and 6, unless the store page was already
			// opened.
			if(PlayerPrefs.GetInt("rateapp")%2==0 && PlayerPrefs.GetInt("rateapp")!=0 && !PlayerPrefs.GetString("ratequit").Equals("yes")&&backValue==true){
				backValue=false;
				PlayerPrefs.SetInt("rateapp",PlayerPrefs.GetInt("rateapp")+1);
				RateDialogBox.SetActiveRecursively(true);
			}
			else if(backValue == true) {
				PlayerPrefs.SetInt ("rateapp", PlayerPrefs.GetInt ("rateapp") + 1);
				backValue = false;
				clickManager.mNerdFlurry.EndSession ();
				Application.Quit ();
			} else if (PlayerPrefs.GetString ("ratequit").Equals ("yes") && PlayerPrefs.GetInt ("onetimecall") != 1) {
				PlayerPrefs.SetInt ("onetimecall", 1);
				clickManager.mNerdFlurry.EndSession ();
				Application.Quit ();
			}
		}
	
	}
	
	/// <summary>
	/// Raises the application quit event.
	/// </summary>
	private void OnApplicationQuit() {
		
	}
	
	/// <summary>
	/// Rates the later button.
	/// </summary>
	private void RateLaterButton()
	{
		clickManager.mNerdFlurry.EndSession ();
		Application.Quit();
	}
	
	/// <summary>
	/// Shows the rate link.
	/// </summary>
	private void ShowRateLink()
	{
		Application.OpenURL ("market://details?id=com.norsavel.runpandarun3d");
		PlayerPrefs.SetString("ratequit","yes");
		RateDialogBox.SetActiveRecursively(false);
		
	}
}
