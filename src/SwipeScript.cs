using UnityEngine;

/// <summary>
/// Swipe script: reads a drag of the finger (the mouse in the editor) as a swipe by its longer axis.
/// </summary>
public class SwipeScript : MonoBehaviour {
	/// <summary>
	/// The swipe that ended this frame, else NO_SWIPE.
	/// </summary>
	public SwipeDirection swipeDirection = SwipeDirection.NO_SWIPE;
	/// <summary>
	/// The shortest drag, in pixels, that counts as a swipe.
	/// </summary>
	public float minSwipeLength = 50.0f;
	private Vector3 swipeStart;

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		swipeDirection = SwipeDirection.NO_SWIPE;
		if (Input.GetMouseButtonDown(0)) {
			swipeStart = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0)) {
			Vector3 swipe = Input.mousePosition - swipeStart;
			if (swipe.magnitude < minSwipeLength) {
				return;
			}
			if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y)) {
				swipeDirection = swipe.x > 0 ? SwipeDirection.RIGHT : SwipeDirection.LEFT;
			} else {
				swipeDirection = swipe.y > 0 ? SwipeDirection.UP : SwipeDirection.DOWN;
			}
		}
	}
}
