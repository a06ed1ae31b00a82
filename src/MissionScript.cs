/*
 * Shows the current mission each time the object is enabled. OnEnable asks the score manager for
 * the mission index, and SelectMission writes the matching number and description into the two
 * labels. Index 10 also switches the Checked sprite. An index outside 0–10 leaves both labels
 * unchanged.
 */
using UnityEngine;

/// <summary>
/// Mission script.
/// </summary>
public class MissionScript : MonoBehaviour {
    /// <summary>
    /// The mission no.
    /// </summary>
    public UILabel MissionNo;
    /// <summary>
    /// The mission text.
    /// </summary>
    public UILabel MissionTxt;
    /// <summary>
    /// The score manager script.
    /// </summary>
    public ScoreManager scoreManagerScript;
    /// <summary>
    /// The checked.
    /// </summary>
    public UISprite Checked;

    /// <summary>
    /// Start this instance.
    /// </summary>
	void Start () {
	
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
	
	}


	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable () {
		
		// This runs on every enable, not once, so the labels pick up any change to the mission
		// index made while the panel was hidden.
		SelectMission (scoreManagerScript.GetMissionNumber());
	
	}
	/// <summary>
	/// Selects the mission.
	/// </summary>
	/// <param name="mission">Mission.</param>
	private void SelectMission(int mission)
    {
        // For cases 0 to 9, index n shows "- n+1". For example, index 4 gives "- 5" with the
        // 1500-coin text. Index 10 reuses the "- 10" label and the text of index 9.
        switch ( mission)
        {
            case 0:
                MissionNo.text = "- 1";
                MissionTxt.text = "Get 100 coins in one run";
                break;
            case 1:
                MissionNo.text = "- 2";
                MissionTxt.text = "Get 500 coins in one run";
                break;
            case 2:
                MissionNo.text = "- 3";
                MissionTxt.text = "Jump over 10 bericade in one run";                
                break;
            case 3:
                MissionNo.text = "- 4";
                MissionTxt.text = "Roll form 10 berriacde in one run";
                break;
            case 4:
                MissionNo.text = "- 5";
                MissionTxt.text = "Get 1500 coins in one run";
                break;
            case 5:
                MissionNo.text = "- 6";
                MissionTxt.text = "Kill 10 luka in one run";
                break;
            case 6:
                MissionNo.text = "- 7";
                MissionTxt.text = "Jump over 25 berricde in one run";
                break;
            case 7:
                MissionNo.text = "- 8";
                MissionTxt.text = "Roll from 25 beericde in one run";
                break;
            case 8:
                MissionNo.text = "- 9";
                MissionTxt.text = "Spend 5000 money";
                break;
            case 9:
                MissionNo.text = "- 10";
                MissionTxt.text = "Get 2000 coins";
                break;
            case 10:
                MissionNo.text = "- 10";
                MissionTxt.text = "Get 2000 coins";
                // This is the only case that touches Checked. For indices 0 to 9 the sprite keeps
                // whatever name it already had.
                Checked.spriteName = "box-with-arrow";
                break;
        }
       

    }
}
