using UnityEngine;

/// <summary>
/// Power view script: the shield or boost view around the player.
/// </summary>
public class PowerViewScript : MonoBehaviour {
	/// <summary>
	/// 0 is the shield, 1 the boost.
	/// </summary>
	public Texture[] textures;
	private MainScript mainScript;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}

	/// <summary>
	/// Hides the view once neither power-up slot holds a shield or a sprint.
	/// </summary>
	void Update () {
		if (!IsShown(mainScript.playerState) && !IsShown(mainScript.playerStateTwo)) {
			gameObject.active = false;
		}
	}

	private bool IsShown(PlayerState state) {
		return state == PlayerState.Invincible || state == PlayerState.Sprinter;
	}

	public void ChangeTexture(int index) {
		renderer.material.mainTexture = textures[index];
	}
}
