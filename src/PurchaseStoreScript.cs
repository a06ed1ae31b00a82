using UnityEngine;

/// <summary>
/// Purchase store script: the upgrade level, 0 to 5, of each power-up, kept in PlayerPrefs. Each level
/// makes the power-up last 3 s longer.
/// </summary>
public class PurchaseStoreScript : MonoBehaviour {
	private const int MaxLevel = 5;
	private ScoreManager scoreManager;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake () {
		scoreManager = GetComponent<ScoreManager>();
	}

	public int GetSprintTimeLevel() { return PlayerPrefs.GetInt("SprintLevel"); }
	public int GetCoinDoubleTimeLevel() { return PlayerPrefs.GetInt("CoinDoublerLevel"); }
	public int GetMagnetTimeLevel() { return PlayerPrefs.GetInt("MagnetLevel"); }
	public int GetScoreMultiplierTimeLevel() { return PlayerPrefs.GetInt("ScoreMultiplierLevel"); }
	public int GetShieldTimeLevel() { return PlayerPrefs.GetInt("ShieldLevel"); }

	public void DeductCoinsSprint(int price) { Purchase("SprintLevel", price); }
	public void DeductCoinDoubler(int price) { Purchase("CoinDoublerLevel", price); }
	public void DeductCoinsMagnet(int price) { Purchase("MagnetLevel", price); }
	public void DeductCoinsScoreMultiplier(int price) { Purchase("ScoreMultiplierLevel", price); }
	public void DeductCoinsShield(int price) { Purchase("ShieldLevel", price); }

	/// <summary>
	/// Raises the level by one and takes the price from the coin total, only below the top level and
	/// while the total covers the price.
	/// </summary>
	private void Purchase(string levelKey, int price) {
		int level = PlayerPrefs.GetInt(levelKey);
		if (level < MaxLevel && scoreManager.GetCoins() >= price) {
			PlayerPrefs.SetInt(levelKey, level + 1);
			scoreManager.SaveCoins(-price);
		}
	}
}
