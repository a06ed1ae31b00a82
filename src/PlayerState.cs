/// <summary>
/// Player modes: ordinary play or one of five power-up states.
/// </summary>
public enum PlayerState {

	Ordinary,
	Magnetron,
	Invincible,
	Sprinter,
	CoinDoubler,
	DoubleScorer
}
