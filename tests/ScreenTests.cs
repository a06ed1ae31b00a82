// The jobs of the shop, the character and mission screens and the inventory examples, with the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test launches a scene, drives it with text commands through Run, and reads its widgets back
/// by name, so it stands or falls only on what those widgets show.
/// </summary>
public class ScreenTests : Play
{
	[Fact]
	public void ShopShowsTheTotalPricesAndBarsSellsTheFiveUpgradesAndLeavesByHomeOrBack()
	{
		Launch("templeRun");
		// The total then reads 3000, so this adds 2500 to the 500 the scene starts with; five
		// first-level upgrades at 500 each spend 2500 of it and leave the 500 checked below.
		Score.SaveCoins(2500);
		Run("send ClickManager ShopClickBtn");
		Assert.Equal("3000", Text("TotalUserCoins"));
		Assert.Equal("500", Text("MagnetScoreLabel"));
		string screen = Run("send ShopHUD DeductCoinsForBoost", "send ShopHUD DeductCoinsForCoindoubler",
			"send ShopHUD DeductCoinsForMagnet", "send ShopHUD DeductCoinsForMultiplyer", "send ShopHUD DeductCoinsForShield");
		Assert.Contains("[flurry] Boost purchased {Boost purchased: 1}", screen);
		Assert.Contains("[flurry] Shield purchased {Shield purchased: 1}", screen);
		Assert.Equal("500", Text("TotalUserCoins"));
		// The price and slider names differ in case for the coin doubler, so each set is listed
		// separately.
		foreach (string power in new[] { "Boost", "CoinDoubler", "Magnet", "Multiplyer", "Shield" })
			Assert.Equal("1000", Text(power + "ScoreLabel"));
		foreach (string bar in new[] { "Boost", "Coindoubler", "Magnet", "Multiplyer", "Shield" })
			Assert.Equal(0.22f, Slider("_progressbar" + bar));
		Assert.Equal(1, Obj("GameManager").GetComponent<PurchaseStoreScript>().GetScoreMultiplierTimeLevel());

		Run("send ShopHUD HomeButtonClick");
		Assert.True(Shown("Main_menuHUD"));
		Run("send ClickManager ShopClickBtn", "key escape");
		Assert.False(Shown("ShopHUD"));
		Assert.True(Shown("Main_menuHUD"));
	}

	[Fact]
	public void AnUpgradeCostsMoreEachLevelAndIsRefusedWithoutTheCoinsOrPastLevelFive()
	{
		Launch("templeRun");
		// The first magnet costs 500 and empties the starting coins, so the second click is
		// refused and leaves the price at 1000 and the bar at its first step.
		Run("send ClickManager ShopClickBtn", "send ShopHUD DeductCoinsForMagnet", "send ShopHUD DeductCoinsForMagnet");
		Assert.Equal("1000", Text("MagnetScoreLabel"));
		Assert.Equal(0.22f, Slider("_progressbarMagnet"));
		Assert.Equal(0, Score.GetCoins());

		Score.SaveCoins(20000);
		// Each entry is the price shown after that purchase; the last stays 5000 once level five
		// is reached.
		string[] prices = { "2500", "3500", "5000", "5000" };
		float[] bars = { 0.42f, 0.61f, 0.8f, 1 };
		// Paying 1000, 2500, 3500 and 5000 costs 12000 of the 20000, which leaves the 8000
		// asserted after the loop.
		for (int level = 0; level < 4; level++)
		{
			Run("send ShopHUD DeductCoinsForMagnet");
			Assert.Equal(prices[level], Text("MagnetScoreLabel"));
			Assert.Equal(bars[level], Slider("_progressbarMagnet"));
		}
		Assert.Equal("Hey!Max Limit Reached", Text("magnetStrengthLabel"));
		Assert.Equal("8000", Text("TotalUserCoins"));
		// At level five this click is refused, so the coins stay at 8000 and the level stays at
		// five.
		Run("send ShopHUD DeductCoinsForMagnet");
		Assert.Equal(8000, Score.GetCoins());
		Assert.Equal(5, Obj("GameManager").GetComponent<PurchaseStoreScript>().GetMagnetTimeLevel());
	}

	[Fact]
	public void TheChosenCharacterIsSavedWornInTheRunAndShownAgain()
	{
		Launch("templeRun");
		Run("send ClickManager MeButtonClick");
		Assert.True(Shown("mainCharacter"));
		Assert.False(Shown("chinessCharacter"));
		Assert.Equal("selected_bnt", Sprite("mainUnselected"));
		// The character is only chosen after SelectButton; the highlight then moves from the main
		// button to this one.
		Run("send MeCharacterHUD SelectChinessCharacter", "send MeCharacterHUD SelectButton");
		Assert.Equal("selected_bnt", Sprite("chinessUnselected"));
		Assert.Equal("unselected_bnt", Sprite("mainUnselected"));

		// The short wait gives the run scene time to apply the saved texture before the mesh is
		// read.
		Run("send ClickManager BackButtonOnMeHUDClick", "wait 0.1");
		Assert.Equal("chinese_panda", Obj("Player/Panda/Panda_Mesh_V1").renderer.material.mainTexture.name);
		Run("send ClickManager MeButtonClick");
		Assert.True(Shown("chinessCharacter"));
		Assert.False(Shown("mainCharacter"));
		Assert.Equal("selected_bnt", Sprite("chinessUnselected"));
	}

	[Fact]
	public void TheMissionScreenShowsTheCurrentMissionAndTheNextOnceMet()
	{
		Launch("templeRun");
		Run("send ClickManager MissionBtnClick");
		Assert.Equal("- 1", Text("MissionNo"));
		Assert.Equal("Get 100 coins in one run", Text("MissionTxt"));
		Run("send ClickManager BackButtonOnMissionClick", "send ClickManager PlayClickBtn");
		// Collecting 100 coins in one run meets the first mission, so the screen moves on to the
		// second.
		Repeat(100, "enter Coins");
		Run("send ClickManager PauseClickBtn", "send ClickManager HomeClickBtn", "wait 0.1", "send ClickManager MissionBtnClick");
		Assert.Equal("- 2", Text("MissionNo"));
		Assert.Equal("Get 500 coins in one run", Text("MissionTxt"));
	}

	[Fact]
	public void MissionsAdvanceOneAtATimeThroughAllTen()
	{
		Launch("templeRun");
		Run("send ClickManager PlayClickBtn");
		// One coin short of 100 leaves the mission count at 0; 401 more meet both the 100 and the
		// 500 mission.
		Repeat(99, "enter Coins");
		Assert.Equal(0, Score.GetMissionNumber());
		Repeat(401, "enter Coins");
		Assert.Equal(2, Score.GetMissionNumber());
		// Ten jumps and nine rolls together advance only one mission; the tenth roll and 1000 more
		// coins bring the count to 5.
		Repeat(10, "enter JumpObs");
		Repeat(9, "enter RollObs");
		Assert.Equal(3, Score.GetMissionNumber());
		Repeat(1, "enter RollObs");
		Repeat(1000, "enter Coins");
		Assert.Equal(5, Score.GetMissionNumber());
		Repeat(10, "hit LukaTop");
		Run("wait 1");
		Repeat(15, "enter JumpObs");
		Repeat(15, "enter RollObs");
		Assert.Equal(8, Score.GetMissionNumber());

		Repeat(2500, "enter Coins");
		// Hitting an obstacle ends the run, and the wait lets it finish before going home to the
		// shop.
		Run("hit Obstacles", "wait 1.1", "send ClickManager HomeScreen", "wait 0.1", "send ClickManager ShopClickBtn");
		Assert.Equal(5000, Score.GetCoins());
		// Magnets at 500, 1000 and 2500 plus a 500 shield spend 4500 of the 5000, and the count
		// stays at 8; the 500 coin doubler after that moves it to 9.
		Repeat(3, "send ShopHUD DeductCoinsForMagnet");
		Run("send ShopHUD DeductCoinsForShield");
		Assert.Equal(8, Score.GetMissionNumber());
		Run("send ShopHUD DeductCoinsForCoindoubler");
		Assert.Equal(9, Score.GetMissionNumber());
		Run("send ShopHUD LikeFacebookClick", "send ShopHUD HomeButtonClick", "send ClickManager MissionBtnClick");
		Assert.Equal(10, Score.GetMissionNumber());
		Assert.Equal("- 10", Text("MissionNo"));
		Assert.Equal("box-with-arrow", Sprite("Checked"));
	}

	[Fact]
	public void InventoryItemsAreEquippedOnStartSwappedBetweenSlotsAndHungOnTheirPoints()
	{
		Launch("inventory");
		// The wait lets the equipping done at start finish; the test then expects EquipItems to be
		// gone from the character.
		Run("wait 0.1");
		Assert.Null(Obj("Character").GetComponent<EquipItems>());
		Assert.Contains("Sword (level", Text("WeaponSlot/label"));
		Assert.Contains("Shield (level", Text("ShieldSlot/label"));
		Assert.Equal("Sword(Clone)", Obj("Character/WeaponPoint").transform.GetChild(0).name);

		// Clicking a filled slot and then an empty storage slot moves the sword there, empties the
		// label and takes the model off WeaponPoint.
		Run("send WeaponSlot OnClick", "send StorageSlot1 OnClick");
		Assert.Equal("", Text("WeaponSlot/label"));
		Assert.Equal(0, Obj("Character/WeaponPoint").transform.childCount);
		Assert.Contains("Sword", Text("StorageSlot1/label"));
		// A shield is not taken into the weapon slot, so its label stays empty.
		Run("send ShieldSlot OnClick", "send WeaponSlot OnClick");
		Assert.Equal("", Text("WeaponSlot/label"));
		Run("send StorageSlot1 OnClick", "send StorageSlot0 OnClick");
		Assert.Contains("Shield", Text("StorageSlot1/label"));
		Assert.Contains("Sword", Text("StorageSlot0/label"));

		Run("send EquipRandomItem OnClick");
		// A random equip fills exactly one of the two slots and hangs exactly one model between
		// the two points.
		Assert.Equal(1, new[] { "WeaponSlot", "ShieldSlot" }.Count(slot => Text(slot + "/label") != ""));
		Assert.Equal(1, Obj("Character/WeaponPoint").transform.childCount + Obj("Character/ShieldPoint").transform.childCount);
	}

	/// <summary>
	/// Runs one command the given number of times; zero or fewer runs nothing.
	/// </summary>
	void Repeat(int times, string command)
	{
		for (int i = 0; i < times; i++) Run(command);
	}
}
