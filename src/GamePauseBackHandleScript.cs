using UnityEngine;

/// <summary>
/// Game pause back handle script.
/// </summary>
public class GamePauseBackHandleScript : MonoBehaviour {
	
	public GamePlayBackHandleScript gamePlay;
	public GameObject SoundBtn;
	private UISlicedSprite bg;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		bg=SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		// Matches the stored sound setting on Start only. Any value other than "off" shows the
		// sound-on sprite.
		if (PlayerPrefs.GetString("sound").Equals("off")) {
			bg.spriteName="mute_button";
		} else {
			
			bg.spriteName="sound_button";
		}
	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable () {
	
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable () {
	
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
	
	}
}
