using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Click manager script.
/// </summary>
public class ClickManagerScript : MonoBehaviour
{
	///The all Hud player reffrence.
	public GameObject Main_menuHUD,
            Game_playHUD,
            Game_pauseHUD,
            MovingPanel_GamePauseHUD,
            Game_overHUD,
            ShopHUD,
            SoundBtn,
            PauseSoundButton,
	        grid,
            bgGrid,
            _progressbar,
            _multiplyerIcon,
            _secondProgressbar,
            _secondMultiplyerIcon,
            FbButton,
            MeCharacterHUD,
            MissionHUD,
            Splash,
            DailyCoinsToken ;
	public ScoreManager scoreScript;
	
	private  AudioSource[] audioSources;
	
	private UISlicedSprite bg,
                            PauseSoundBtnBg,
                            LikedFbButtonBg;
	public MainScript _gameStateValue;
	private UISprite progressBar_Sprite,
	                 secondProgressBar_Sprite;
	
	private UISlider slider,
	              secondSlider;
    private UILabel DailyTokenLabel;
	public NerdFlurry mNerdFlurry;
	private bool settingsOpen =false;
	
	public static AndroidJavaClass mShareContext;
	private string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
	
	private string shareWhatsApp="Hey Friend Download This Awesome PandaRun 3D Game for Free  Click Here :-    https://play.google.com/store/apps/details?id=com.norsavel.runpandarun3d";
	private string shareCommon="Hey Friend Download This Awesome PandaRun 3D Game for Free  Click Here :-     https://play.google.com/store/apps/details?id=com.norsavel.runpandarun3d";
	
	public static AndroidJavaObject mCurrentActivity = null;
	#region Unity functions
	/// <summary>
	/// Starts this instance.
	/// </summary>
	void Start ()
	{
        // The daily label is the first child of DailyCoinsToken. It must be fetched before
        // DailyToken below writes to it.
        DailyTokenLabel = DailyCoinsToken.transform.GetChild(0).gameObject.GetComponent<UILabel>();
		mNerdFlurry =new NerdFlurry();
	    mNerdFlurry.StartSession(FLURRY_API_KEY);
		mNerdFlurry.LogEvent("3DJungleRunner Event", true);
        // The stored day is compared as text in MM/dd/yyyy form from the local clock. Any
        // difference, including an empty value on first launch, grants 500 coins once and then
        // stores today, so the bonus follows the device date.
        string todayDate = System.DateTime.Now.ToString("MM/dd/yyyy");
        if(!PlayerPrefs.GetString("Todaydate").Equals(todayDate))
        {
            scoreScript.SaveCoins(500);
            DailyToken("500  Coins  Added");
            PlayerPrefs.SetString("Todaydate", todayDate);
        }
        
		// Audio sources are collected once here. Sources created after this are not touched by
		// StartSound or StopSound.
		audioSources=FindObjectsOfType(typeof(AudioSource)) as  AudioSource[];
		bg=SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		PauseSoundBtnBg=PauseSoundButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		LikedFbButtonBg=FbButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		progressBar_Sprite=_multiplyerIcon.GetComponent<UISprite>();
		secondProgressBar_Sprite=_secondMultiplyerIcon.GetComponent<UISprite>();
		slider=_progressbar.GetComponent<UISlider>();
		secondSlider=_secondProgressbar.GetComponent<UISlider>();
		// These Java bridge calls need the Android player; the share methods use the class fetched
		// here.
		AndroidJavaClass  jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mCurrentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		mShareContext= new AndroidJavaClass("com.melrilin.sharingsdk.MainActivity");
        
        // A stored 1 means the one-time page reward was already claimed, so the button starts
        // greyed.
        if (PlayerPrefs.GetInt("FacebookButton") == 1)
        {
            LikedFbButtonBg.spriteName = "fb-desaturat";
        }
		// RestartClickBtn and RestartScreen store "restart" before reloading the scene, so the
		// reload skips the main menu and goes straight to play.
		if (PlayerPrefs.GetString("GameState").Equals("restart")) {
			Main_menuHUD.SetActiveRecursively(false);
			Game_playHUD.SetActiveRecursively (true);
			_gameStateValue.gameState=	GameState.GameRunning;
		}
		// Only the exact value "off" mutes. No stored value counts as sound on.
		if (PlayerPrefs.GetString("sound").Equals("off")) {
			bg.spriteName="mute_button";
			StopSound();
		} else {

			bg.spriteName="sound_button";
			StartSound();
		}
	}
	/// <summary>
	/// Raises the application pause event.
	/// </summary>
	/// <param name="pause">If set to <c>true</c> pause.</param>
	void OnApplicationPause(bool pause){
		// Only a running game is paused when the app goes to the background, so play does not
		// continue behind the resumed app.
		if (pause && _gameStateValue.gameState == GameState.GameRunning) {
			PauseClickBtn();
		}
	}

	void awaitForLoadingScreen(){
		Splash.SetActiveRecursively(false);
	}
	/// <summary>
	/// Mores the app.
	/// </summary>
	public void MoreApp()
	{	mNerdFlurry.LogEvent("Moreapp Clicked", false);
		Application.OpenURL ("http://moreapps.example/webmoreapp/games/latestGames.php?packagename=com.common.game");
	}
	/// <summary>
	/// Plaies the click button.
	/// </summary>
	void PlayClickBtn()
	{
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
		_gameStateValue.gameState = GameState.GameRunning;
		Main_menuHUD.SetActiveRecursively (false);
		Game_playHUD.SetActiveRecursively (true);
	}
	
	public void MeButtonClick()
	{
		Main_menuHUD.SetActiveRecursively (false);
		MeCharacterHUD.SetActiveRecursively (true);
	}
	
	/// <summary>
	/// Backs the button on me HUD click.
	/// </summary>
	public void BackButtonOnMeHUDClick()
	{
		PlayerPrefs.SetString("LoadScreen","LoadAdd");
		Application.LoadLevel("templeRun");
	}
	
	
	/// <summary>
	/// Missions the button click.
	/// </summary>
	public void MissionBtnClick()
	{	mNerdFlurry.LogEvent("Mission Button Clicked", false);
		Main_menuHUD.SetActiveRecursively (false);
		MissionHUD.SetActiveRecursively (true);
	}
	
	/// <summary>
	/// Backs the button on mission click.
	/// </summary>
	public void BackButtonOnMissionClick()
	{
		MissionHUD.SetActiveRecursively (false);
		Main_menuHUD.SetActiveRecursively (true);
	}
	
	/// <summary>
	/// Fbs the button click.
	/// </summary>
	public void FbButtonClick()
	{   mNerdFlurry.LogEvent("Fb Button Clicked", false);
		// The 2000 coins are paid only while the flag is 0. Setting it to 1 makes every later
		// click do nothing but log the event.
		if (PlayerPrefs.GetInt ("FacebookButton") == 0) {
			scoreScript.SaveCoins(2000);
            Application.OpenURL ("https://www.facebook.com/examplestudio");
            LikedFbButtonBg.spriteName = "fb-desaturat";
			PlayerPrefs.SetInt ("FacebookButton", 1);	
		} 
	}
	/// <summary>
	/// Shops the click button.
	/// </summary>
	void ShopClickBtn()
	{  mNerdFlurry.LogEvent("Shop Button Clicked", false);
		Main_menuHUD.SetActiveRecursively (false);
		ShopHUD.SetActiveRecursively (true);
	}
	
	/// <summary>
	/// Raises the rate this app click event.
	/// </summary>
	public void MainMenuRateThisAppClick( )
	{
		Application.OpenURL ("market://details?id=com.norsavel.runpandarun3d");
	}
	
	/// <summary>
	/// Settinsclicks this instance.
	/// </summary>
	public void settinsclick()
	{
		// Toggles the grids between two heights; settingsOpen records which one they are
		// tweening to.
		if (settingsOpen == false) {
			TweenPosition.Begin (bgGrid.gameObject, 0.5f, new Vector3 (0f, 21.81496f, 0f));
			TweenPosition.Begin (grid.gameObject, 0.5f, new Vector3 (0f, 21.81496f, 0f));
			settingsOpen = true;
		} else {
			TweenPosition.Begin (bgGrid.gameObject, 0.5f, new Vector3 (0f, -137.095f, 0f));
			TweenPosition.Begin (grid.gameObject, 0.5f, new Vector3 (0f, -137.095f, 0f));
			settingsOpen = false;
		}
	}
	/// <summary>
	/// Sounds the click button.
	/// </summary>
	void SoundClickBtn()
	{
		// The main-menu sprite name decides the current state. Both sprites are updated so the
		// pause menu shows the same setting.
		if (bg.spriteName == "sound_button") {
			PlayerPrefs.SetString("sound","off");
			bg.spriteName="mute_button";
			PauseSoundBtnBg.spriteName="mute_button";
			StopSound();
		} 
		else {
			PlayerPrefs.SetString("sound","on");
			bg.spriteName="sound_button";
			PauseSoundBtnBg.spriteName="sound_button";
			StartSound();
		}
	}
	
	/// <summary>
	/// Raises the pause button event.
	/// </summary>
	public void PauseClickBtn()
	{
		_gameStateValue.gameState=	GameState.GamePaused;
		// A time scale of 0 freezes game time. Home, restart and resume each set it back to 1.
		Time.timeScale =0;
        Game_pauseHUD.SetActiveRecursively(true);
	    TweenPosition.Begin (MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(56.9537f,0f,15.66136f));
	}


	/// <summary>
	/// Shows the progress power image.
	/// </summary>
	/// <param name="power">Power.</param>
	public void showProgressPowerImage(string power)
	{
		progressBar_Sprite.spriteName=power;
		_multiplyerIcon.SetActiveRecursively(true);
		_progressbar.SetActiveRecursively(true);
	}
	
	public void showSecondProgressPowerImage(string secondpower)
	{
		secondProgressBar_Sprite.spriteName= secondpower;
		_secondMultiplyerIcon.SetActiveRecursively(true);
		_secondProgressbar.SetActiveRecursively(true);
	}
	
	
	/// <summary>
	/// Invisibles the progress power image.
	/// </summary>
	public void invisibleProgressPowerImage()
	{
		_multiplyerIcon.SetActiveRecursively (false);
		_progressbar.SetActiveRecursively (false);
	}
	
	/// <summary>
	/// Invisibles the second progress power image.
	/// </summary>
	public void invisibleSecondProgressPowerImage()
	{
		_secondMultiplyerIcon.SetActiveRecursively (false);
		_secondProgressbar.SetActiveRecursively (false);
	}
	/// <summary>
	/// Progresses the slider update.
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	public void progressSliderUpdate(float x)
	{
		slider.sliderValue=x;
		// Values below 0.01 count as empty and hide the bar and its icon.
		if (x < 0.01f) {
			invisibleProgressPowerImage ();
		}
	}
	
	/// <summary>
	/// Seconds the progress slider update.
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	public void secondProgressSliderUpdate(float x)
	{
		secondSlider.sliderValue=x;
		if (x < 0.01f) {
			invisibleSecondProgressPowerImage ();
		}
	}
	/// <summary>
	/// Shares the click button whats app.
	/// </summary>
	public void shareButtonWhatsApp()
	{
		mShareContext.CallStatic ("whatAppSharing",shareWhatsApp);
	}
	
	/// <summary>
	/// Shares the click button common.
	/// </summary>
	public void shareButtonCommon()
	{
		mShareContext.CallStatic ("commomnSharing", shareCommon);
	}
	
	/// <summary>
	/// Homes the click button.
	/// </summary>
	void HomeClickBtn()
	{
        // The time scale persists across scene loads, so it is restored before reloading.
        Time.timeScale = 1;
        PlayerPrefs.SetString("LoadScreen", "LoadAdd");
		PlayerPrefs.SetString ("GameState", "Home");
		Application.LoadLevel("templeRun");
	}
	
	/// <summary>
	/// Restarts the click button.
	/// </summary>
	void RestartClickBtn()
	{
        Time.timeScale = 1;
		PlayerPrefs.SetString("GameState","restart");
		Application.LoadLevel("templeRun");
	}
	
	/// <summary>
	/// Resumes the click button.
	/// </summary>
	void ResumeClickBtn()
	{
        Time.timeScale = 1;
		_gameStateValue.gameState=	GameState.GameRunning;
		// Invoke runs on scaled time, so the time scale must already be 1. The 0.6 s delay lets
		// the 0.5 s slide finish before the HUD is hidden.
		TweenPosition.Begin (MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(-65.36075f,0f,0f));
		Invoke ("DisableGamePauseHUD",0.6f);
	}
	
	/// <summary>
	/// Disables the game pause HUD.
	/// </summary>
	void DisableGamePauseHUD() {
		Game_pauseHUD.SetActiveRecursively (false);
	}
	
	/// <summary>
	/// Callings the game over.
	/// </summary>
	public void CallingGameOver()
	{
		// The game-over HUD appears 1 s of scaled game time after this call.
		Invoke ("CallingAfterGameOver",1f);
	}
	
	/// <summary>
	/// Callings the after game over.
	/// </summary>
	void CallingAfterGameOver()
	{
		Game_playHUD.SetActiveRecursively (false);
		Game_overHUD.SetActiveRecursively (true);
	}
	
	/// <summary>
	/// Homes the screen.
	/// </summary>
	void HomeScreen() {
		PlayerPrefs.SetString("LoadScreen","LoadAdd");
		// Clearing GameState makes the reload open the main menu instead of restarting play.
		PlayerPrefs.SetString ("GameState", null);
		Application.LoadLevel("templeRun");
	}
	
	/// <summary>
	/// Restarts the screen.
	/// </summary>
	void RestartScreen() {
		PlayerPrefs.SetString("GameState","restart");
		Application.LoadLevel("templeRun");
	}
	/// <summary>
	/// Starts the sound.
	/// </summary>
	void StartSound() {
		foreach (AudioSource audio in audioSources )
			audio.mute=false;
	}
	
	/// <summary>
	/// Stops the sound.
	/// </summary>
	void StopSound() {
		foreach (AudioSource audio in audioSources)
			audio.mute=true;
	}
	
    /// <summary>
    /// Raises the application quit event.
    /// </summary>
    void OnApplicationQuit()
    {
        // Cleared on quit so a leftover "restart" does not skip the menu on the next launch.
        PlayerPrefs.SetString("GameState", null);
    }

    /// <summary>
    /// The banner slides in over 1 s, starts sliding out at 3 s, and is deactivated at 4 s.
    /// </summary>
    void DailyToken(string TokenValue)
    {
        DailyCoinsToken.SetActiveRecursively(true);
        DailyTokenLabel.text = TokenValue;
        TweenPosition.Begin(DailyCoinsToken, 1f, new Vector3(0f,417.92f,0f));
        Invoke("ResetDailyToken",3f);
    }

    void ResetDailyToken()
    {
        TweenPosition.Begin(DailyCoinsToken, 1f, new Vector3(0f, 511.8535f, 0f));
        Invoke("DeactiveToken",1f);
        
    }

    void DeactiveToken()
    {
        DailyCoinsToken.SetActiveRecursively(false);
    }
    #endregion
}
