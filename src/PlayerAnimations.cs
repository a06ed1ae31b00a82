/// <summary>
/// Player animation clips, with None meaning no animation is selected.
/// </summary>
public enum PlayerAnimations {

	Run,
	Roll,
	Jump,
	DeadOne,
	DeadTwo,
	LeftStep,
	RightStep,
	None
}
