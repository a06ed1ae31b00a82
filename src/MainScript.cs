/*
 * Runs the shared state of a run. Each frame it adds survival time and slowly raises playerSpeed,
 * and on the first GameOver frame it shows, saves and logs the distance and coins. It keeps two
 * power-up slots, playerState and playerStateTwo. SetPlayerState picks a slot; ChangeStateOne or
 * ChangeStateTwo then schedules a timed reset and a once-a-second countdown of a 0–180 bar shown
 * through clickManager, and ResetToOriginal or ResetToOriginalSecond ends the power-up.
 * PlayerControllerScript reads and writes gameState, the slots and playerSpeed directly, and the
 * store component on this object sets each power-up's duration.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {
	/// <summary>
	/// Set once the game-over work has run, so saving and logging happen a single time even though
	/// gameState stays GameOver on later frames.
	/// </summary>
	bool gameOver;
	public float timeCounter;
	public ClickManagerScript clickManager;
	public GameState gameState;
	public PlayerState playerState;
	/// <summary>
	/// SetPlayerState fills this slot only when slot one is busy with a different power-up, so it
	/// never puts the same power-up in both slots.
	/// </summary>
	public PlayerState playerStateTwo; //To check user having two powerUp
	public ScoreManager scoreManager;
	public UILabel scoreLabel;	//To Display score on end screen	
	public UILabel coinLabel;	//To Display Coins on End Sceen
	public float playerSpeed;	//Speed of user
	/// <summary>
	/// Bar value for slot one: set to 180 when a power-up starts or is refreshed and lowered each
	/// second by DecreaseValueOne; the slider shows powerValue/180.
	/// </summary>
	private float powerValue; // for one power up
	private float powerValueTwo; // for two power up
	private PurchaseStoreScript _store;// Store object

	public GameObject Roll, Jump, Left, Right; // Control Buttons
	/// <summary>
	/// Counts running frames without a sprint; speed rises only on frames where this is a multiple
	/// of 120.
	/// </summary>
	private int speedIncrement;
	public float tempSpeed1; // Temparory speed for managing speed change
	public float tempSpeed2; // Temparory speed for managing second speed change
	void Awake(){
		speedIncrement = 0;
	}
	void Start() {
		playerState  = PlayerState.Ordinary;
		playerStateTwo = PlayerState.Ordinary;
		playerSpeed = 40.0f;
		_store =  GetComponent<PurchaseStoreScript>();

		tempSpeed1 = playerSpeed;
		tempSpeed2 = playerSpeed;
	}
	
	void Update(){
		
		/* Update Survival time And Speed */
		if(gameState == GameState.GameRunning) {
			timeCounter = timeCounter + 1 * Time.deltaTime;
			// The ramp and its frame counter pause while either slot is sprinting, so the sprint's
			// fixed 70 is not added to. Speed gains 0.1 every 120 frames, starting on the first
			// running frame. Going from 40 to the 70 cap takes about 300 steps, roughly 36000
			// frames, which is about ten minutes at 60 fps.
			if(playerState != PlayerState.Sprinter && playerStateTwo != PlayerState.Sprinter){
				if(speedIncrement % 120 == 0)
				{
					if(playerSpeed <  70)
					{
						playerSpeed = playerSpeed + 0.1f;
					}
				}
				speedIncrement ++;
			}
		}
		
		/* Game Over */
		if(gameState == GameState.GameOver && gameOver == false) {
			timeCounter = 0;
			clickManager.CallingGameOver();
			scoreLabel.text = scoreManager.distance.ToString();
			coinLabel.text  = scoreManager.coins.ToString();
			scoreManager.SaveCoins(scoreManager.coins);
			scoreManager.SaveScores(scoreManager.distance);
			gameOver = true;
			SendScoreEventFlurry(scoreManager.distance);
			
		}
	}
	
	/* Ends the first power up and returns to the ordinary state */
	private void ResetToOriginal() {
		
		// Speed is restored from tempSpeed1 only if slot one was sprinting. Cancelling
		// DecreaseValueOne stops the once-a-second countdown chain. The Invoke calls in
		// ChangeStateOne and SetPlayerState are what reach this method.
		if(playerState == PlayerState.Sprinter)
		{
			playerSpeed = tempSpeed1;
		}
		playerState = PlayerState.Ordinary; 
		powerValue = 0;
		CancelInvoke("DecreaseValueOne");
		clickManager.invisibleProgressPowerImage();
	}
	
	/// <summary>
	/// Slot-two counterpart of ResetToOriginal, using tempSpeed2, DecreaseValueTwo and the second
	/// progress image.
	/// </summary>
	private void ResetToOriginalSecond() {
		if(playerStateTwo == PlayerState.Sprinter)
		{
			playerSpeed = tempSpeed2;
		}
		playerStateTwo = PlayerState.Ordinary; 
		powerValueTwo = 0;
		CancelInvoke("DecreaseValueTwo");
		clickManager.invisibleSecondProgressPowerImage();
	}

	/// <summary>
	/// Sets the state of the player power up
	/// </summary>
	/// <param name="powerUpState">Power up state.</param>
	public void SetPlayerState(PlayerState powerUpState)
	{
		// A power-up already held in a slot is refreshed rather than added. Its bar returns to 180
		// and its pending reset is rescheduled for the full duration, while the running countdown
		// keeps ticking. Example: a magnet at level 1 picked up again restarts a 10-second timer.
		if(playerState == powerUpState)
		{
			powerValue = 180;	
			CancelInvoke("ResetToOriginal");
			Invoke("ResetToOriginal", PowerUpTime(powerUpState));
		}
		else if(playerStateTwo == powerUpState)
		{
			powerValueTwo = 180;
			CancelInvoke("ResetToOriginalSecond");
			Invoke("ResetToOriginalSecond", PowerUpTime(powerUpState));
		}
		// A new power-up goes into slot one if it is empty, otherwise into slot two if that one is
		// empty. The extra checks stop a refreshed power-up from also being copied into the free
		// slot. If both slots hold other power-ups, the call changes nothing.
		if (playerState == PlayerState.Ordinary && playerStateTwo != powerUpState)
		{
			playerState = powerUpState;
			ChangeStateOne();
		}
		else if (playerStateTwo == PlayerState.Ordinary && playerState != powerUpState)
		{
			playerStateTwo = powerUpState;
			ChangeStateTwo();
		}
	}

	/* Seconds a power-up lasts at its bought level */
	private float PowerUpTime(PlayerState state) {
		// The duration is 7 seconds plus 3 per bought level, so level 2 gives 13 seconds. These
		// are the same values that ChangeStateOne and ChangeStateTwo schedule, so a refresh lasts
		// as long as a first pickup. DoubleScorer, and any unlisted state, uses the score
		// multiplier level.
		switch(state) {
		case PlayerState.Magnetron: return 7 + _store.GetMagnetTimeLevel() * 3;
		case PlayerState.Invincible: return 7 + _store.GetShieldTimeLevel() * 3;
		case PlayerState.Sprinter: return 7 + _store.GetSprintTimeLevel() * 3;
		case PlayerState.CoinDoubler: return 7 + _store.GetCoinDoubleTimeLevel() * 3;
		default: return 7 + _store.GetScoreMultiplierTimeLevel() * 3;
		}
	}

	/// <summary>
	/// Starts whatever SetPlayerState just put in slot one. It schedules ResetToOriginal after that
	/// power-up's duration, fills the bar, starts the one-second DecreaseValueOne chain and shows
	/// the matching icon at full. Ordinary does nothing.
	/// </summary>
	public void ChangeStateOne() {
		if(playerState != PlayerState.Ordinary) {
			if(playerState == PlayerState.Magnetron){
				Invoke("ResetToOriginal", 7 + _store.GetMagnetTimeLevel() * 3);
				powerValue = 180; // in accordance with the max given
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("magnet");
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}
			
			if(playerState == PlayerState.Invincible){
				Invoke("ResetToOriginal", 7 + _store.GetShieldTimeLevel() * 3);
				powerValue = 180; // in accordance with the max given
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("shield");
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}

			if(playerState == PlayerState.Sprinter){
				Invoke("ResetToOriginal", 7 + _store.GetSprintTimeLevel() * 3);
				powerValue = 180; // in accordance with the max given
				// PlayerControllerScript sets playerSpeed to 70 only after SetPlayerState returns.
				// This line therefore captures the pre-sprint speed, which ResetToOriginal later
				// puts back.
				tempSpeed1 = playerSpeed;
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("boost");
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}
			

			if(playerState == PlayerState.CoinDoubler){
				Invoke("ResetToOriginal", 7 + _store.GetCoinDoubleTimeLevel() * 3);	
				powerValue = 180; // in accordance with the max given
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("coin_doubler");
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}
			
			if(playerState == PlayerState.DoubleScorer){
				Invoke("ResetToOriginal", 7 + _store.GetScoreMultiplierTimeLevel() * 3);
				powerValue = 180; // in accordance with the max given
				Invoke("DecreaseValueOne", 1.0f);
				clickManager.showProgressPowerImage("multiplier");
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}
			
		}	
	}
	
	/// <summary>
	/// While the bar is above zero and the game runs, this re-invokes itself every second and
	/// removes 180 divided by the power-up's duration each time. The bar therefore drains over the
	/// same seconds the reset waits; a 7-second power-up loses about 25 per tick. If the game has
	/// stopped, the chain ends and the icon is hidden.
	/// </summary>
	private void DecreaseValueOne(){
		if(powerValue > 0 && gameState == GameState.GameRunning){

			if(playerState == PlayerState.Invincible){
				powerValue = powerValue - (180/(7 + _store.GetShieldTimeLevel() * 3));
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}
			
			if(playerState == PlayerState.Magnetron){
				powerValue = powerValue - (180/(7 + _store.GetMagnetTimeLevel() * 3));
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}

			if(playerState == PlayerState.CoinDoubler){
				powerValue = powerValue - (180/(7 + _store.GetCoinDoubleTimeLevel() * 3));	
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}

			if(playerState == PlayerState.DoubleScorer){
				powerValue = powerValue - (180/(7 + _store.GetScoreMultiplierTimeLevel() * 3));
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}

			if(playerState == PlayerState.Sprinter){
				powerValue = powerValue - (180/(7 + _store.GetSprintTimeLevel() * 3));
				clickManager.progressSliderUpdate(powerValue/180.0f);
			}
			
			Invoke("DecreaseValueOne", 1.0f);
		}
		if(powerValue > 0 && gameState != GameState.GameRunning){
			clickManager.invisibleProgressPowerImage();
		}
	}
	
	/// <summary>
	/// Slot-two mirror of ChangeStateOne, using ResetToOriginalSecond, DecreaseValueTwo, tempSpeed2
	/// and the second slider.
	/// </summary>
	public void ChangeStateTwo() {
		if(playerStateTwo != PlayerState.Ordinary) {

			if(playerStateTwo == PlayerState.Magnetron){
				Invoke("ResetToOriginalSecond", 7 + _store.GetMagnetTimeLevel() * 3);
				powerValueTwo = 180; // in accordance with the max given
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("magnet");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}
			
			if(playerStateTwo == PlayerState.Invincible){
				Invoke("ResetToOriginalSecond", 7 + _store.GetShieldTimeLevel() * 3);
				powerValueTwo = 180; // in accordance with the max given
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("shield");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}

			if(playerStateTwo == PlayerState.Sprinter){
				Invoke("ResetToOriginalSecond", 7 + _store.GetSprintTimeLevel() * 3);
				powerValueTwo = 180; // in accordance with the max given
				tempSpeed2 = playerSpeed;
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("boost");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}
			
			if(playerStateTwo == PlayerState.CoinDoubler){
				Invoke("ResetToOriginalSecond", 7 + _store.GetCoinDoubleTimeLevel() * 3);	
				powerValueTwo = 180; // in accordance with the max given
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("coin_doubler");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}
			
			if(playerStateTwo == PlayerState.DoubleScorer){
				Invoke("ResetToOriginalSecond", 7 +_store.GetScoreMultiplierTimeLevel() * 3);
				powerValueTwo = 180; // in accordance with the max given
				Invoke("DecreaseValueTwo", 1.0f);
				clickManager.showSecondProgressPowerImage("multiplier");
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}
		}
	}
	
	/// <summary>
	/// Slot-two mirror of DecreaseValueOne, draining powerValueTwo on the same one-second schedule.
	/// </summary>
	private void DecreaseValueTwo(){
		if(powerValueTwo > 0 && gameState == GameState.GameRunning){
			
			if(playerStateTwo == PlayerState.Invincible){
				powerValueTwo = powerValueTwo - (180/(7 + _store.GetShieldTimeLevel() * 3));
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}
			
			if(playerStateTwo == PlayerState.Magnetron){
				powerValueTwo = powerValueTwo - (180/(7 + _store.GetMagnetTimeLevel() * 3));
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}
			
			if(playerStateTwo == PlayerState.CoinDoubler){
				powerValueTwo = powerValueTwo - (180/(7 + _store.GetCoinDoubleTimeLevel() * 3));	
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}
			
			if(playerStateTwo == PlayerState.DoubleScorer){
				powerValueTwo = powerValueTwo - (180/(7 + _store.GetScoreMultiplierTimeLevel() * 3));
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}

			if(playerStateTwo == PlayerState.Sprinter){
				powerValueTwo = powerValueTwo - (180/(7 + _store.GetSprintTimeLevel() * 3));
				clickManager.secondProgressSliderUpdate(powerValueTwo/180.0f);
			}
			
			Invoke("DecreaseValueTwo", 1.0f);
		}
		if(powerValueTwo > 0 && gameState != GameState.GameRunning){
			clickManager.invisibleSecondProgressPowerImage();
		}
	}

	/* Send score event to flurry */
	private void SendScoreEventFlurry(int playerScore)
	{
		// Buckets are checked in order with inclusive bounds, so an edge score such as exactly
		// 1000 goes to the lower bucket. Any score above 25000 uses the last event, and a negative
		// score logs nothing.
		if(playerScore >= 0 && playerScore <= 1000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 0 and 1000",false);
		}
		else if(playerScore >= 1000 && playerScore <= 5000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 1000 and 5000",false);
		}
		else if(playerScore >= 5000 && playerScore <= 10000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 5000 and 10000",false);
		}
		else if(playerScore >= 10000 && playerScore <= 25000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 10000 and 25000",false);
		}
		else if(playerScore > 25000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 25000 and 50000",false);  
		}
	}
	
	/// <summary>
	/// Each of these shows or hides one on-screen control button together with all its children.
	/// </summary>
	public void activeRoll(){
		Roll.SetActiveRecursively(true);
	}	
	public void activeJump(){
		Jump.SetActiveRecursively(true);
	}	
	public void activeLeft(){
		Left.SetActiveRecursively(true);

	}	
	public void activeRight(){
		Right.SetActiveRecursively(true);
	}

	public void deactiveRoll(){
		Roll.SetActiveRecursively(false);
	}	
	public void deactiveJump(){
		Jump.SetActiveRecursively(false);
	}	
	public void deactiveLeft(){
		Left.SetActiveRecursively(false);
		
	}	
	public void deactiveRight(){
		Right.SetActiveRecursively(false);
	}
}
