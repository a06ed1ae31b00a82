using UnityEngine;

/// <summary>
/// Audio manager: the game's sounds, played through its AudioSource, so the sound setting mutes them.
/// </summary>
public class AudioManager : MonoBehaviour {
	public AudioClip powerUpClip;
	public AudioClip coinClip;

	public void PowerUpSound() {
		audio.PlayOneShot(powerUpClip);
	}

	public void CollectCoinSound() {
		audio.PlayOneShot(coinClip);
	}
}
