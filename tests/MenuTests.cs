// The jobs of the splash screen and the main menu, played through the start's commands.
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashStartsTheAdsAndLoadsTheGameAfterThreeSeconds()
	{
		string screen = Launch("splash");
		Assert.Contains("[admob] init", screen);
		Assert.Contains("[applovin] init", screen);
		Assert.DoesNotContain("[scene] templeRun", Run("wait 2.9"));
		string game = Run("wait 0.2");
		Assert.Contains("[scene] templeRun", game);
		Assert.Contains("[admob] interstitial shown", game);
	}

	[Fact]
	public void DailyCoinsComeOnceADayWithABannerThatSlidesInAndOut()
	{
		Launch("templeRun");
		// A first launch on this test's fresh prefs file credits the daily 500 coins and shows the
		// banner with that amount.
		Assert.Equal(500, Score.GetCoins());
		Assert.Equal("500  Coins  Added", Text("DailyCoinsToken/DailyTokenLabel"));
		Run("wait 1");
		// One second in, the banner has slid to y 417.92, checked to two decimal places. Three
		// seconds later it is hidden again.
		Assert.Equal(417.92f, At("DailyCoinsToken").y, 2);
		Run("wait 3");
		Assert.False(Shown("DailyCoinsToken"));

		// This second launch reuses the same prefs file, so today's coins are already recorded.
		// The total stays at 500 and no banner appears.
		Launch("templeRun");
		Assert.Equal(500, Score.GetCoins());
		Assert.False(Shown("DailyCoinsToken"));
	}

	[Fact]
	public void SoundOffMutesEverySourceInBothMenusAndIsRemembered()
	{
		Launch("templeRun");
		// One tap in the main menu switches both the main-menu and the pause-menu sound buttons to
		// the mute sprite.
		Run("send ClickManager SoundClickBtn");
		Assert.Equal("mute_button", Sprite("SoundBtn/Background"));
		Assert.Equal("mute_button", Sprite("PauseSoundButton/Background"));

		// A relaunch on the same prefs shows that mute was saved: the sprite is kept and the audio
		// manager's source is muted.
		Launch("templeRun");
		Assert.Equal("mute_button", Sprite("SoundBtn/Background"));
		Assert.True(Obj("Main Camera/AudioManager").GetComponent<AudioSource>().mute);
		// While muted, picking up a coin in a run prints no sound line.
		Assert.DoesNotContain("[sound]", Run("send ClickManager PlayClickBtn", "enter Coins"));
		Run("send ClickManager PauseClickBtn");
		Assert.Equal("mute_button", Sprite("PauseSoundButton/Background"));
		// Unmuting from the pause menu and then resuming brings the coin sound back.
		Run("send ClickManager SoundClickBtn", "send ClickManager ResumeClickBtn");
		Assert.Contains("[sound] coin", Run("enter Coins"));
	}

	[Fact]
	public void LikeRewardIsPaidOnceFromEitherButtonAndGreysBoth()
	{
		Launch("templeRun");
		// Tapping opens the page and pays 2000 on top of the 500 daily coins, giving 2500, and
		// greys the button.
		string screen = Run("send ClickManager FbButtonClick");
		Assert.Contains("[open] https://www.facebook.com/", screen);
		Assert.Equal(2500, Score.GetCoins());
		Assert.Equal("fb-desaturat", Sprite("FbButton/Background"));
		// A second tap opens nothing, because the like is already recorded.
		Assert.DoesNotContain("[open]", Run("send ClickManager FbButtonClick"));

		// The shop's like button reads the same record: it pays nothing more, relabels itself and
		// greys its sprite.
		Run("send ClickManager ShopClickBtn", "send ShopHUD LikeFacebookClick");
		Assert.Equal(2500, Score.GetCoins());
		Assert.Equal("Already a Fan", Text("Facebooklabel"));
		Assert.Equal("like_grayscale", Sprite("Facebook_button/Background"));
		// After a relaunch the main-menu button is still greyed, so the record is saved in prefs.
		Launch("templeRun");
		Assert.Equal("fb-desaturat", Sprite("FbButton/Background"));
	}

	[Fact]
	public void ShopLikePaysAndLogsOnlyTheFirstTap()
	{
		Launch("templeRun");
		string screen = Run("send ClickManager ShopClickBtn", "send ShopHUD LikeFacebookClick");
		// The shop label shows 500 daily coins plus the 2000 reward.
		Assert.Equal("2500", Text("TotalUserCoins"));
		Assert.Contains("[flurry] fb like  purchased {fb clicked: coins saved}", screen);
		// A second tap logs nothing and pays nothing.
		Assert.DoesNotContain("fb like", Run("send ShopHUD LikeFacebookClick"));
		Assert.Equal(2500, Score.GetCoins());
	}

	[Fact]
	public void LinksOpenTheStoreMoreAppsAndTheTwoShares()
	{
		Launch("templeRun");
		Assert.Contains("[open] market://details?id=", Run("send ClickManager MainMenuRateThisAppClick"));
		string screen = Run("send ClickManager MoreApp");
		Assert.Contains("[flurry] Moreapp Clicked", screen);
		Assert.Contains("[open] http://moreapps.example/", screen);
		Assert.Contains("MainActivity.whatAppSharing(Hey Friend", Run("send ClickManager shareButtonWhatsApp"));
		Assert.Contains("MainActivity.commomnSharing(Hey Friend", Run("send ClickManager shareButtonCommon"));
	}

	[Fact]
	public void SettingsPanelSlidesOpenAndShut()
	{
		Launch("templeRun");
		// Each settinsclick toggles the panel, and the 0.6-second wait lets the slide finish.
		// Open, grid and bgGrid sit at y 21.81. Shut, grid is back at -137.1.
		Run("send ClickManager settinsclick", "wait 0.6");
		Assert.Equal(21.81f, At("grid").y, 2);
		Assert.Equal(21.81f, At("bgGrid").y, 2);
		Run("send ClickManager settinsclick", "wait 0.6");
		Assert.Equal(-137.1f, At("grid").y, 1);
	}

	[Fact]
	public void BackKeyIsIgnoredInTheMenusFirstSecondThenQuitsAndEndsTheSession()
	{
		Launch("templeRun");
		// During the menu's first second the back key does nothing. After one second it ends the
		// analytics session and quits.
		Assert.DoesNotContain("[quit]", Run("key escape"));
		string screen = Run("wait 1", "key escape");
		Assert.Contains("[flurry] session ended", screen);
		Assert.Contains("[quit]", screen);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EveryOtherBackKeyAsksForARatingThatLaterQuitsAndRateRemembers()
	{
		// Each Back() is a new launch on the same prefs, so the count of back presses survives
		// quitting. The first two presses quit and the third opens the rating dialog instead.
		Assert.Contains("[quit]", Back());
		Assert.Contains("[quit]", Back());
		Assert.DoesNotContain("[quit]", Back());
		Assert.True(Shown("RateDialogBox"));
		// Choosing later closes the dialog by quitting.
		Assert.Contains("[quit]", Run("send Main_menuHUD RateLaterButton"));

		Assert.Contains("[quit]", Back());
		// After "later", the dialog returns on the second press rather than the third.
		Assert.DoesNotContain("[quit]", Back());
		// Rating opens the store link and hides the dialog. After that, back presses quit every
		// time.
		Assert.Contains("[open] market://details?id=", Run("send Main_menuHUD ShowRateLink"));
		Assert.False(Shown("RateDialogBox"));
		Assert.Contains("[quit]", Back());
		Assert.Contains("[quit]", Back());
	}

	/// <summary>
	/// Makes a new launch on the test's prefs and waits past the first second so the back key is
	/// acted on. Returns what was printed.
	/// </summary>
	string Back()
	{
		Launch("templeRun");
		return Run("wait 1", "key escape");
	}

	[Fact]
	public void ControlButtonsShowAndHideAndTheLoadingScreenGoes()
	{
		Launch("templeRun");
		// The deactive messages hide the roll and left buttons while jump stays shown. activeRoll
		// shows roll again.
		Run("send ClickManager PlayClickBtn", "send GameManager deactiveRoll", "send GameManager deactiveLeft");
		Assert.False(Shown("Roll"));
		Assert.False(Shown("Left"));
		Assert.True(Shown("Jump"));
		Run("send GameManager activeRoll");
		Assert.True(Shown("Roll"));
		// The splash overlay stays up after play until awaitForLoadingScreen hides it.
		Assert.True(Shown("Splash"));
		Run("send ClickManager awaitForLoadingScreen");
		Assert.False(Shown("Splash"));
	}

	[Fact]
	public void AnalyticsSessionStartsWithTheSceneAndLogsTheMenuButtons()
	{
		string screen = Launch("templeRun");
		Assert.Contains("[flurry] session started", screen);
		Assert.Contains("[flurry] Mission Button Clicked", Run("send ClickManager MissionBtnClick"));
		// The shop click is logged after first leaving the mission screen with its back button.
		Assert.Contains("[flurry] Shop Button Clicked", Run("send ClickManager BackButtonOnMissionClick", "send ClickManager ShopClickBtn"));
	}
}
