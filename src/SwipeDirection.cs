/// <summary>
/// Swipe gestures in four directions, plus NO_SWIPE when there is no swipe.
/// </summary>
public enum SwipeDirection {
	RIGHT,
	LEFT,
	UP,
	DOWN,
	NO_SWIPE
}
