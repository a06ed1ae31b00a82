// The jobs of a run: play, moves, collisions, pickups, score, pause and game over.
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	[Fact]
	public void PlayStartsTheRunFromTheMainMenu()
	{
		Launch("templeRun");
		// After play and a second of running, the banner ad shows and the state is running. The
		// menu is swapped for the play HUD, the power-up bar stays hidden, and the player has
		// passed z 30.
		Assert.Contains("[admob] banner shown", Run("send ClickManager PlayClickBtn", "wait 1"));
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.False(Shown("Main_menuHUD"));
		Assert.True(Shown("Game_playHUD"));
		Assert.False(Shown("_progressbar"));
		Assert.True(At("Player").z > 30);
		Assert.Equal("run", Animating("Player/Panda"));
	}

	[Fact]
	public void RunningSpeedsUpAndSwipesChangeLaneJumpAndRollWithTheirAnimations()
	{
		Launch("templeRun");
		Run("send ClickManager PlayClickBtn", "wait 5");
		// After five seconds the speed exceeds 40.1 and the time counter is past 4.9, so speed
		// grows as the run goes on.
		Assert.True(Main.playerSpeed > 40.1f);
		Assert.True(Main.timeCounter > 4.9f);

		// The step animation starts at once and the lane change takes under 0.5 s. A second left
		// swipe stays at -5.5, the outer lane. Two right swipes then go through 0 to 5.5.
		Run("swipe left");
		Assert.Equal("step_left", Animating("Player/Panda"));
		Run("wait 0.5");
		Assert.Equal(-5.5f, At("Player").x);
		Run("swipe left", "wait 0.5");
		Assert.Equal(-5.5f, At("Player").x);
		Run("swipe right", "swipe right");
		Assert.Equal("step_right", Animating("Player/Panda"));
		Run("wait 0.5");
		Assert.Equal(5.5f, At("Player").x);

		// A jump lifts y above 0, lands within 0.5 s and returns to run. The Jump key jumps too,
		// and swiping down rolls.
		Run("swipe up");
		Assert.True(At("Player").y > 0);
		Assert.StartsWith("jump", Animating("Player/Panda"));
		Run("wait 0.5");
		Assert.Equal(0, At("Player").y);
		Assert.Equal("run", Animating("Player/Panda"));
		Run("key Jump");
		Assert.True(At("Player").y > 0);
		Run("wait 0.5", "swipe down");
		Assert.Equal("roll", Animating("Player/Panda"));
	}

	[Fact]
	public void AShortDragIsNoSwipe()
	{
		Launch("templeRun");
		Run("send ClickManager PlayClickBtn");
		// Drives input directly: a press, one frame, a release 40 pixels to the side, then one
		// more frame. A drag this short leaves the lane unchanged.
		Engine.mouseDown = true;
		Engine.Frame(Game.FrameTime);
		Engine.mousePosition = new Vector3(40, 0, 0);
		Engine.mouseUp = true;
		Engine.Frame(Game.FrameTime);
		Run("wait 0.5");
		Assert.Equal(0, At("Player").x);
	}

	[Fact]
	public void ObstaclesEndTheRunUnlessAShieldOrSprintRemovesThem()
	{
		Launch("templeRun");
		// With the shield on, the drum, the slide barricade and Luka are each removed instead of
		// ending the run. Luka plays Death and is gone 0.6 s later.
		Run("send ClickManager PlayClickBtn", "enter Shield");
		Assert.True(Shown("Player/shield_power"));
		Run("hit Obstacles Drum", "hit SlideOb BarricadeBig", "hit Luka");
		Assert.False(Shown("Drum"));
		Assert.False(Shown("BarricadeBig"));
		Assert.Equal("Death", Animating("Luka/Luka/model"));
		Run("wait 0.6");
		Assert.False(Shown("Luka"));
		Assert.Equal(GameState.GameRunning, Main.gameState);

		// Seven seconds on, the shield no longer protects, so a drum ends the run with death2 and
		// logs which obstacle hit.
		Assert.Contains("[flurry] Obstacle hit by Drum", Run("wait 7", "hit Obstacles Drum"));
		Assert.Equal(GameState.GameOver, Main.gameState);
		Assert.Equal("death2", Animating("Player/Panda"));
	}

	[Fact]
	public void RollingPassesUnderASlideObstacleAndStandingDoesNot()
	{
		Launch("templeRun");
		// Rolling turns the slide obstacle's collider into a trigger, so the player passes
		// through. Once the roll is over, 1.5 s later, a standing hit ends the run with the plain
		// death animation.
		Run("send ClickManager PlayClickBtn", "swipe down", "hit SlideOb BarricadeBig");
		Assert.True(Obj("BarricadeBig/SlideOb").GetComponent<Collider>().isTrigger);
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.Contains("[flurry] Obstacle User Hit By Tree", Run("wait 1.5", "hit SlideOb Tree"));
		Assert.Equal(GameState.GameOver, Main.gameState);
		Assert.Equal("death", Animating("Player/Panda"));
	}

	[Fact]
	public void LukaEndsTheRunButLandingOnItKillsItBouncesAndPays()
	{
		Launch("templeRun");
		// Landing on Luka's top pays 50 coins, kills it and bounces the player upward. It is
		// hidden by 0.6 s.
		Run("send ClickManager PlayClickBtn", "hit LukaTop Luka");
		Assert.Equal(50, Score.coins);
		Assert.Equal("Death", Animating("Luka/model"));
		Run("wait 0.1");
		Assert.True(At("Player").y > 0);
		Run("wait 0.5");
		Assert.False(Shown("Luka"));

		// Meeting Luka from the side plays Hit, logs, and ends the run.
		Assert.Contains("[flurry] Luka Hits User", Run("hit Luka Luka"));
		Assert.Equal("Hit", Animating("Luka/Luka/model"));
		Assert.Equal(GameState.GameOver, Main.gameState);
	}

	[Fact]
	public void CoinsAreCountedWithASound()
	{
		Launch("templeRun");
		Run("send ClickManager PlayClickBtn");
		// A coin counts one and plays its sound. A CoinPat pickup hides its coin and counts one
		// more, giving 2.
		Assert.Contains("[sound] coin", Run("enter Coins"));
		Run("enter CoinPat");
		Assert.False(Shown("CoinPat/CoinPat"));
		Assert.Equal(2, Score.coins);
	}

	[Fact]
	public void PowerUpsFillTwoSlotsWithBarsThatEndAfterTheirUpgradedTime()
	{
		Launch("templeRun");
		// The magnet is bought in the shop before playing. The magnet takes the first slot and the
		// sprinter the second, setting speed to 70 and giving the shield effect the boost texture.
		Run("send ClickManager ShopClickBtn", "send ShopHUD DeductCoinsForMagnet", "send ShopHUD HomeButtonClick");
		Assert.Contains("[sound] powerup", Run("send ClickManager PlayClickBtn", "enter Magnet"));
		Assert.True(Shown("Mag"));
		Assert.Equal("magnet", Sprite("_multiplyerIcon"));
		Run("enter Sprinter");
		Assert.Equal(70, Main.playerSpeed);
		Assert.Equal("boost", Sprite("_secondMultiplyerIcon"));
		Assert.Equal("boost", Obj("Player/shield_power").renderer.material.mainTexture.name);

		Run("enter Shield");
		Assert.True(Shown("Shield"));
		Run("wait 3");
		// By three seconds the second slot's bar has fallen below the first. By seven it is gone
		// with the shield effect while the first remains, and by ten the magnet ends too.
		Assert.True(Slider("_secondProgressbar") < Slider("_progressbar"));
		Run("wait 4");
		Assert.False(Shown("_secondProgressbar"));
		Assert.False(Shown("Player/shield_power"));
		Assert.True(Shown("_progressbar"));
		Run("wait 3");
		Assert.False(Shown("_progressbar"));
		Assert.False(Shown("Mag"));

		// The same power-up met again runs its full time anew; the next one met as it ends
		// counts down alone.
		Run("enter Sprinter", "wait 3.5", "enter Sprinter", "wait 6");
		// Seven seconds after the first pickup the sprinter is still active, because the second
		// pickup at 3.5 s restarted its time.
		Assert.Equal(PlayerState.Sprinter, Main.playerState);
		Run("wait 1.1", "enter Magnet", "wait 6");
		// Once the sprinter has ended, a magnet taken alone still has its bar six seconds later.
		Assert.True(Shown("_progressbar"));
	}

	[Fact]
	public void ScoreIsDoubledUnderTheMultiplierAndCoinsUnderTheDoubler()
	{
		Launch("templeRun");
		Run("send ClickManager PlayClickBtn", "wait 1");
		int plain = Score.distance;
		Run("enter Multiplier", "enter CoinDouble");
		int from = Score.distance;
		Run("wait 1");
		// The distance gained in the second under the multiplier is about twice the plain second's
		// gain, within a small margin.
		Assert.InRange(Score.distance - from, 2 * plain - 2, 2 * plain + 8);
		Run("enter Coins");
		// Under the doubler one coin counts 2.
		Assert.Equal(2, Score.coins);
	}

	[Fact]
	public void PauseFromTheButtonTheBackKeyOrTheBackgroundThenResumeHomeAndRestart()
	{
		Launch("templeRun");
		Run("send ClickManager PlayClickBtn", "send ClickManager PauseClickBtn", "wait 1");
		Assert.Equal(GameState.GamePaused, Main.gameState);
		Assert.Equal(0, Time.timeScale);
		// Pausing sets timeScale to 0, yet one second later the pause panel has reached x 56.95.
		// Resuming moves the player forward again.
		Assert.Equal(56.95f, At("MovingPanel_GamePauseHUD").x, 2);
		float z = At("Player").z;
		Run("send ClickManager ResumeClickBtn", "wait 1");
		Assert.False(Shown("Game_pauseHUD"));
		Assert.True(At("Player").z > z);

		// The back key and going to the background both pause a run. Restart hides the menu, runs
		// again and puts timeScale back to 1.
		Run("key escape");
		Assert.Equal(GameState.GamePaused, Main.gameState);
		Run("send ClickManager ResumeClickBtn", "background");
		Assert.Equal(GameState.GamePaused, Main.gameState);
		Run("send ClickManager RestartClickBtn", "wait 0.1");
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.False(Shown("Main_menuHUD"));
		Assert.Equal(1, Time.timeScale);

		// Home from pause returns to ready with the menu shown. Going to the background there
		// changes nothing.
		Run("send ClickManager PauseClickBtn", "send ClickManager HomeClickBtn", "wait 0.1");
		Assert.Equal(GameState.GameReady, Main.gameState);
		Assert.True(Shown("Main_menuHUD"));
		Run("background");
		Assert.Equal(GameState.GameReady, Main.gameState);
	}

	[Fact]
	public void GameOverShowsScoreAndCoinsAfterASecondAndKeepsThem()
	{
		Launch("templeRun");
		Run("send ClickManager PlayClickBtn", "wait 2", "enter Coins", "enter Coins", "hit Obstacles");
		// After the crash, the score-range analytics line is printed within 0.9 s, but the
		// game-over HUD only appears between 0.9 and 1.1 s.
		Assert.Contains("[flurry] User has scored between 0 and 1000", Run("wait 0.9"));
		Assert.False(Shown("Game_overHUD"));
		Run("wait 0.2");
		Assert.True(Shown("Game_overHUD"));
		Assert.False(Shown("Game_playHUD"));
		Assert.Equal(Score.distance.ToString(), Text("scoreLabel"));
		Assert.True(Score.distance > 70);
		Assert.Equal("2", Text("coinLabel"));
		// The saved total is the 500 daily coins plus the 2 collected, and the run's distance is
		// saved as the best score.
		Assert.Equal(502, Score.GetCoins());
		Assert.Equal(Score.distance, PlayerPrefs.GetInt("BestScore"));

		// Restart from game over starts a new run. The later crash and Home keep a best score
		// above 70.
		Run("send ClickManager RestartScreen", "wait 0.1");
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Run("hit Obstacles", "wait 1.1", "send ClickManager HomeScreen", "wait 0.1");
		Assert.True(Shown("Main_menuHUD"));
		Assert.True(PlayerPrefs.GetInt("BestScore") > 70);
	}
}
