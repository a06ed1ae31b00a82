/*
 * Drives a three-way character picker whose saved choice lives in the score manager as an index: 0
 * for the main character, 1 for chiness and 2 for girl. OnEnable reads that index and shows only
 * the matching model and name, marking its button sprite "selected_bnt". The three Select methods
 * only swap which model and name are visible and save nothing. SelectButton then reads whichever
 * model is active, writes its index back and updates all three button sprites. So a choice is kept
 * only when SelectButton runs after a Select method.
 */
using UnityEngine;

/// <summary>
/// Character script.
/// </summary>
public class CharacterScript : MonoBehaviour {

    /// <summary>
    /// Shared store for the choice: OnEnable reads the index from it and SelectButton writes the
    /// index to it.
    /// </summary>
    public ScoreManager scoreManagerScript;

    /// <summary>
    /// These sprites show which character is saved, not which is previewed, so only OnEnable and
    /// SelectButton change them.
    /// </summary>
    public UISprite mainUnselected;
    public UISprite chinessUnselected;
    public UISprite girlUnselected;

    public GameObject mainCharacter;
    public GameObject chinessCharacter;
    public GameObject girlCharacter;

    public GameObject mainCharacterName;
    public GameObject chinessCharacterName;
    public GameObject girlCharacterName;


    /// <summary>
    /// Awake this instance.
    /// </summary>
	void Awake () {
	
	}
	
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
	void OnEnable() {
		
		// GetCharacterNumber is called up to three times here. A value outside 0–2 leaves every
		// object and sprite as it was. Each branch writes only the chosen button's sprite, so the
		// other two keep the names they already had.
		if (scoreManagerScript.GetCharacterNumber () == 0) {
			mainCharacter.SetActiveRecursively (true);
			mainCharacterName.SetActiveRecursively (true);
			chinessCharacter.SetActiveRecursively (false);
			chinessCharacterName.SetActiveRecursively (false);
			girlCharacter.SetActiveRecursively (false);
			girlCharacterName.SetActiveRecursively (false);
			mainUnselected.spriteName = "selected_bnt";
	
		} else if (scoreManagerScript.GetCharacterNumber () == 1) {
			mainCharacter.SetActiveRecursively (false);
			mainCharacterName.SetActiveRecursively (false);
			chinessCharacter.SetActiveRecursively (true);
			chinessCharacterName.SetActiveRecursively (true);
			girlCharacter.SetActiveRecursively (false);
			girlCharacterName.SetActiveRecursively (false);
			chinessUnselected.spriteName = "selected_bnt";
		
		} else if (scoreManagerScript.GetCharacterNumber () == 2) {
			mainCharacter.SetActiveRecursively (false);
			mainCharacterName.SetActiveRecursively (false);
			chinessCharacter.SetActiveRecursively (false);
			chinessCharacterName.SetActiveRecursively (false);
			girlCharacter.SetActiveRecursively (true);
			girlCharacterName.SetActiveRecursively (true);
			girlUnselected.spriteName = "selected_bnt";
		}
	}

	
	/// <summary>
	/// Selects the main character.
	/// </summary>
	public void SelectMainCharacter() {
		// Only visibility changes here. Exactly one model is left active, which is what
		// SelectButton later relies on.
		chinessCharacter.SetActiveRecursively (false);
		chinessCharacterName.SetActiveRecursively (false);
		girlCharacter.SetActiveRecursively (false);
		girlCharacterName.SetActiveRecursively (false);
		mainCharacter.SetActiveRecursively (true);
		mainCharacterName.SetActiveRecursively (true);		
	}
	
	/// <summary>
	/// Selects the chiness character.
	/// </summary>
	public void SelectChinessCharacter() {
		chinessCharacter.SetActiveRecursively (true);
		chinessCharacterName.SetActiveRecursively (true);
		girlCharacter.SetActiveRecursively (false);
		girlCharacterName.SetActiveRecursively (false);
		mainCharacter.SetActiveRecursively (false);
		mainCharacterName.SetActiveRecursively (false);		
	}
	
	/// <summary>
	/// Selects the girl character.
	/// </summary>
	public void SelectGirlCharacter() {
		chinessCharacter.SetActiveRecursively (false);
		chinessCharacterName.SetActiveRecursively (false);
		girlCharacter.SetActiveRecursively (true);
		girlCharacterName.SetActiveRecursively (true);
		mainCharacter.SetActiveRecursively (false);
		mainCharacterName.SetActiveRecursively (false);
		
	}
	
	
	/// <summary>
	/// Selects the button.
	/// </summary>
	public void SelectButton() {
		// The checks run in the order main, girl, chiness, and the first active model wins. For
		// example, after SelectGirlCharacter only girlCharacter is active, so the index saved is
		// 2. If no model is active, nothing is saved and no sprite changes.
		if (mainCharacter.active == true) {
			scoreManagerScript.SetCharacter (0);
			mainUnselected.spriteName = "selected_bnt";
			girlUnselected.spriteName = "unselected_bnt";
			chinessUnselected.spriteName = "unselected_bnt";
		} else if (girlCharacter.active == true) {
			scoreManagerScript.SetCharacter (2);
			mainUnselected.spriteName = "unselected_bnt";
			girlUnselected.spriteName = "selected_bnt";
			chinessUnselected.spriteName = "unselected_bnt";				
		} else if (chinessCharacter.active == true) {
			scoreManagerScript.SetCharacter (1);
			mainUnselected.spriteName = "unselected_bnt";
			girlUnselected.spriteName = "unselected_bnt";
			chinessUnselected.spriteName = "selected_bnt";				
		}
	}
}
