using UnityEngine;

/// <summary>
/// Score manager: the coins and distance of the current run, and what lasts in PlayerPrefs (the coin
/// total, the best score, the chosen character and the mission reached).
/// </summary>
public class ScoreManager : MonoBehaviour {
	/// <summary>
	/// The coins of this run.
	/// </summary>
	public int coins;
	/// <summary>
	/// The distance of this run, which is its score.
	/// </summary>
	public int distance;
	private float distanceRun;
	private int barricadeJumps;
	private int barricadeRolls;
	private int lukaKills;
	private MainScript mainScript;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake () {
		mainScript = GetComponent<MainScript>();
	}

	/// <summary>
	/// The distance grows by the player's speed while the game runs, doubled under the score multiplier.
	/// </summary>
	void Update () {
		if (mainScript.gameState == GameState.GameRunning) {
			distanceRun += mainScript.playerSpeed * Time.deltaTime * (HasPowerUp(PlayerState.DoubleScorer) ? 2 : 1);
			distance = (int)distanceRun;
		}
	}

	private bool HasPowerUp(PlayerState powerUp) {
		return mainScript.playerState == powerUp || mainScript.playerStateTwo == powerUp;
	}

	/// <summary>
	/// Adds coins to this run, doubled under the coin doubler.
	/// </summary>
	public void CoinsCollected(int count) {
		coins += HasPowerUp(PlayerState.CoinDoubler) ? count * 2 : count;
		CheckMission();
	}

	public void BarricadeJump(int count) {
		barricadeJumps += count;
		CheckMission();
	}

	public void LargeBarricadeRoll(int count) {
		barricadeRolls += count;
		CheckMission();
	}

	public void LukaHit(int count) {
		lukaKills += count;
		CheckMission();
	}

	/// <summary>
	/// Adds to the coin total; a negative amount is spending.
	/// </summary>
	public void SaveCoins(int amount) {
		PlayerPrefs.SetInt("Coins", GetCoins() + amount);
		if (amount < 0) {
			PlayerPrefs.SetInt("CoinsSpent", PlayerPrefs.GetInt("CoinsSpent") - amount);
		}
		CheckMission();
	}

	public int GetCoins() {
		return PlayerPrefs.GetInt("Coins");
	}

	/// <summary>
	/// Keeps the best score.
	/// </summary>
	public void SaveScores(int score) {
		if (score > PlayerPrefs.GetInt("BestScore")) {
			PlayerPrefs.SetInt("BestScore", score);
		}
	}

	/// <summary>
	/// Saves the character under "ME", which PlayerControllerScript reads for the texture.
	/// </summary>
	public void SetCharacter(int character) {
		PlayerPrefs.SetInt("ME", character);
	}

	public int GetCharacterNumber() {
		return PlayerPrefs.GetInt("ME");
	}

	/// <summary>
	/// The mission reached, 0 to 9 as MissionScript shows them; 10 when all are done.
	/// </summary>
	public int GetMissionNumber() {
		return PlayerPrefs.GetInt("Mission");
	}

	/// <summary>
	/// Moves to the next mission once the current one is met.
	/// </summary>
	private void CheckMission() {
		int mission = GetMissionNumber();
		bool met = false;
		switch (mission) {
		case 0: met = coins >= 100; break;
		case 1: met = coins >= 500; break;
		case 2: met = barricadeJumps >= 10; break;
		case 3: met = barricadeRolls >= 10; break;
		case 4: met = coins >= 1500; break;
		case 5: met = lukaKills >= 10; break;
		case 6: met = barricadeJumps >= 25; break;
		case 7: met = barricadeRolls >= 25; break;
		case 8: met = PlayerPrefs.GetInt("CoinsSpent") >= 5000; break;
		case 9: met = GetCoins() >= 2000; break;
		}
		if (met) {
			PlayerPrefs.SetInt("Mission", mission + 1);
		}
	}
}
