using UnityEngine;

/// <summary>
/// Game play back handle script.
/// </summary>
public class GamePlayBackHandleScript : MonoBehaviour
{
	/// <summary>
	/// The click manager.
	/// </summary>
	public ClickManagerScript clickManager;
	/// <summary>
	/// The pause time value.
	/// </summary>
	public float pauseTimeValue;
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
	
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{ 
		clickManager.invisibleProgressPowerImage ();
		clickManager.invisibleSecondProgressPowerImage ();

		// The banner is created at the bottom centre and shown during play.
		AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
		AdMobAndroid.hideBanner(false);
	}
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		
		if (Input.GetKey ("escape")) {
			// GetKey stays true while escape is held. Delta time is 0 once the time scale is 0, so
			// a held key does not pause again every frame.
			if (Time.deltaTime != 0) {
				pauseTimeValue=Time.realtimeSinceStartup;
				clickManager.PauseClickBtn ();
			}
		}
	}
}
