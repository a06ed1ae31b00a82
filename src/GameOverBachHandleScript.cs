using UnityEngine;

/// <summary>
/// Game over bach handle script.
/// </summary>
public class GameOverBachHandleScript : MonoBehaviour {





	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake () {
	
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable () {
	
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
}
