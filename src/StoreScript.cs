/*
 * Drives the power-up shop screen. It reads each power-up's current level from purchaseValue and
 * shows the coin price for the next level along with a progress slider. On a purchase it passes
 * that price to purchaseValue, refreshes the slider, price and coin total, then logs an analytics
 * event. Start must run first because it caches the UISlider components that every slider update
 * writes to. The coin total comes from scoreScript, a PlayerPrefs flag makes the Facebook reward a
 * one-time grant, and the home button or escape key swaps back to the main menu HUD.
 */
using UnityEngine;
using System.Collections.Generic;
public class StoreScript : MonoBehaviour {
	public  GameObject MainMenuHUD;
	public  GameObject ShopHUD;
	public GameObject Facebook_button;
	public UILabel BoostScoreLabel;
	public UILabel CoinDoublerScoreLabel;
	public UILabel MagnetScoreLabel;
	public UILabel MultiplyerScoreLabel;
	public UILabel ShieldScoreLabel;
	public UILabel TotalUserCoins;
    public UILabel Facebooklabel;
	public PurchaseStoreScript purchaseValue;	
	public ScoreManager scoreScript;
	public GameObject _progressbarMagnet;
	public GameObject _progressbarBoost;
	public GameObject _progressbarCoindoubler;
	public GameObject _progressbarMultiplyer;
	public GameObject _progressbarShield;
	/// <summary>
	/// Cached in Start from the progress bar objects; the slider update methods write to these, so
	/// they stay null until Start has run.
	/// </summary>
	private UISlider sliderMagnet;
	private UISlider sliderBoost;
	private UISlider sliderCoindoubler;
	private UISlider sliderMultiplyer;
	private UISlider sliderShield;

	/// <summary>
	/// Background sprite of the Facebook button, found in Start and swapped to the grayscale sprite
	/// once the like reward has been claimed.
	/// </summary>
	private UISlicedSprite DulFacebookBtn;
	public UILabel boostStrengthLabel,coinDoublerStrengthLabel,magnetStrengthLabel,multiplyerStrengthLabel,shieldStrengthLabel;
	public ClickManagerScript clickManagerScript;
		

	private int BoostScoreValue;
	private int CoinDoublerScoreValue;
	private int MagnetScoreValue;
	private int MultiplyerScoreValue;
	private int ShieldScoreValue;
	/// <summary>
	/// Set by each purchase handler just before it calls sendFlurrydata; the value must match one
	/// of that method's case-sensitive tags or no event is logged.
	/// </summary>
	private string TAGPOWERUP;
	

	void Start () {

		
		BoostScoreValue = 500;
		CoinDoublerScoreValue = 500;
		MagnetScoreValue = 500;
		MultiplyerScoreValue = 500;
		ShieldScoreValue = 500;
		sliderMagnet = _progressbarMagnet.GetComponent<UISlider>();
		sliderBoost = _progressbarBoost.GetComponent<UISlider>();
		sliderCoindoubler = _progressbarCoindoubler.GetComponent<UISlider>();
		sliderMultiplyer = _progressbarMultiplyer.GetComponent<UISlider>();
		sliderShield = _progressbarShield.GetComponent<UISlider>();
		// Syncs sliders and prices with the saved levels before any purchase can happen; the
		// slider calls rely on the components cached just above.
		MagnetProgressSliderUpdate();
		BoostProgressSliderUpdate();
		CoinDoublerProgressSliderUpdate();
		MultiplyerProgressSliderUpdate();
		ShieldProgressSliderUpdate();
		ShowRequiredCoinsForBoost();
		ShowRequiredCoinsForCoindoubler();
		ShowRequiredCoinsForMagnet();
		ShowRequiredCoinsForMultiplyer();
		ShowRequiredCoinsForShield();
		// FindChild searches only direct children, so the button needs a child named Background
		// carrying a UISlicedSprite.
		DulFacebookBtn = Facebook_button.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite> ();
		// PlayerPrefs.GetInt returns 0 when the key was never saved, so a fresh install keeps the
		// button in its normal state.
		if (PlayerPrefs.GetInt("FacebookButton") == 1)
		{
			Facebooklabel.text = "Already a Fan";
			DulFacebookBtn.spriteName = "like_grayscale";
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		 // Escape acts as a back key, handled like HomeButtonClick except that the interstitial is
		 // shown after the HUD swap rather than before.
		 if (Input.GetKey("escape"))
		{
			MainMenuHUD.SetActiveRecursively(true);
			ShopHUD.SetActiveRecursively(false);
			AppLovin.ShowInterstitial();
		}
	}

	/// <summary>
	/// Runs each time the shop object is activated, so the total picks up coins earned since the
	/// shop was last shown.
	/// </summary>
	void OnEnable()
	{
		ShowTotalCoins();		
	}

	/// <summary>
	/// Shows the interstitial first, then activates the main menu and hides the shop.
	/// </summary>
	public void HomeButtonClick()
	{
        AppLovin.ShowInterstitial();
        MainMenuHUD.SetActiveRecursively(true);
        ShopHUD.SetActiveRecursively(false);      
        
	}	
	/// <summary>
	/// Shows the price of the next Boost upgrade from the sprint level; the other ShowRequiredCoins
	/// methods do the same with their own level getter and label.
	/// </summary>
	public void ShowRequiredCoinsForBoost()
	{
		BoostScoreLabel.text = CoinsRequired(purchaseValue.GetSprintTimeLevel()).ToString();
	}

	public void DeductCoinsForBoost()
	{
		TAGPOWERUP = "Boost";
		// The price is taken from the level before the purchase call, while the refresh calls
		// after it reread the level, so the slider, next price and analytics all reflect whatever
		// level purchaseValue holds afterwards.
		purchaseValue.DeductCoinsSprint(CoinsRequired(purchaseValue.GetSprintTimeLevel()));
		BoostProgressSliderUpdate();
		ShowRequiredCoinsForBoost();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}
	
	
	/// <summary>
	/// Maps a current level to the price of the next upgrade: level 0 costs 500 and level 2 costs
	/// 2500, while level 4 and any other value, including 5 or a negative number, gives 5000.
	/// </summary>
	private int CoinsRequired(int level)
	{
		switch(level)
		{
		case 0: return 500;
		case 1: return 1000;
		case 2: return 2500;
		case 3: return 3500;
		 case 4: return 5000;
		default: return 5000;
		}
	}

	public void ShowRequiredCoinsForCoindoubler()
	{
		CoinDoublerScoreLabel.text = CoinsRequired(purchaseValue.GetCoinDoubleTimeLevel()).ToString();
	}

	public void DeductCoinsForCoindoubler()
	{
		TAGPOWERUP = "Coindoubler";
		purchaseValue.DeductCoinDoubler(CoinsRequired(purchaseValue.GetCoinDoubleTimeLevel()));
		CoinDoublerProgressSliderUpdate();
		ShowRequiredCoinsForCoindoubler();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}

	public void ShowRequiredCoinsForMagnet()
	{
		MagnetScoreLabel.text = CoinsRequired(purchaseValue.GetMagnetTimeLevel()).ToString();
	}

	public void DeductCoinsForMagnet()
	{
		TAGPOWERUP = "Magnet";
		purchaseValue.DeductCoinsMagnet(CoinsRequired(purchaseValue.GetMagnetTimeLevel()));
		MagnetProgressSliderUpdate();
		ShowRequiredCoinsForMagnet();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}

	public void ShowRequiredCoinsForMultiplyer()
	{
		MultiplyerScoreLabel.text = CoinsRequired(purchaseValue.GetScoreMultiplierTimeLevel()).ToString();
	}

	public void DeductCoinsForMultiplyer()
	{
		TAGPOWERUP = "Multiplier";
		purchaseValue.DeductCoinsScoreMultiplier(CoinsRequired(purchaseValue.GetScoreMultiplierTimeLevel()));
		MultiplyerProgressSliderUpdate();
		ShowRequiredCoinsForMultiplyer();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}

	public void LikeFacebookClick()
	{
	
		TAGPOWERUP = "fb";
		// The flag is 0 until the first successful click, so the 2000-coin reward is granted once;
		// after SetInt stores 1, later clicks do nothing, matching the grayed look Start restores
		// on the next launch.
		if (PlayerPrefs.GetInt("FacebookButton") == 0)
		{
			scoreScript.SaveCoins(2000);
			ShowTotalCoins();
			Facebooklabel.text = "Already a Fan";
			Application.OpenURL("https://www.facebook.com/examplestudio");
			DulFacebookBtn.spriteName = "like_grayscale";
			PlayerPrefs.SetInt("FacebookButton",1);
			sendFlurrydata(TAGPOWERUP);
		}
	}


	public void ShowRequiredCoinsForShield()
	{
		ShieldScoreLabel.text = CoinsRequired(purchaseValue.GetShieldTimeLevel()).ToString();
	}
	
	public void DeductCoinsForShield()
	{
		TAGPOWERUP = "shield";
		purchaseValue.DeductCoinsShield(CoinsRequired(purchaseValue.GetShieldTimeLevel()));
		ShieldProgressSliderUpdate();
		ShowRequiredCoinsForShield();
		ShowTotalCoins();
		sendFlurrydata(TAGPOWERUP);
	}
	
	/// <summary>
	/// Reads the coin count fresh from scoreScript each time, which is why every purchase and the
	/// Facebook reward call it afterwards.
	/// </summary>
	public void ShowTotalCoins()
	{
		TotalUserCoins.text = scoreScript.GetCoins().ToString();
	}
	
	/// <summary>
	/// Maps levels 1 to 5 to fill values 0.22, 0.42, 0.61, 0.8 and 1; level 0 or any other value
	/// leaves the slider as it is. Only level 5 also changes the strength label. The four other
	/// slider methods use the same table with their own getter, slider and label.
	/// </summary>
	public void MagnetProgressSliderUpdate()
	{
		if(purchaseValue.GetMagnetTimeLevel() == 1)
		{
			sliderMagnet.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetMagnetTimeLevel() == 2)
		{
			sliderMagnet.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetMagnetTimeLevel() == 3)
		{
			sliderMagnet.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetMagnetTimeLevel() == 4)
		{
			sliderMagnet.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetMagnetTimeLevel() == 5)
		{
			sliderMagnet.sliderValue = 1;
			magnetStrengthLabel.text = "Hey!Max Limit Reached";
			
		}
		
	}
	public void BoostProgressSliderUpdate()
	{
		if(purchaseValue.GetSprintTimeLevel() == 1)
		{
			sliderBoost.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetSprintTimeLevel() == 2)
		{
			sliderBoost.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetSprintTimeLevel() == 3)
		{
			sliderBoost.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetSprintTimeLevel() == 4)
		{
			sliderBoost.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetSprintTimeLevel() == 5)
		{
			sliderBoost.sliderValue = 1;
			boostStrengthLabel.text = "Hey!Max Limit Reached";
			
		}
	}
	public void MultiplyerProgressSliderUpdate()
	{
		if(purchaseValue.GetScoreMultiplierTimeLevel() == 1)
		{
			sliderMultiplyer.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetScoreMultiplierTimeLevel()== 2)
		{
			sliderMultiplyer.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetScoreMultiplierTimeLevel() == 3)
		{
			sliderMultiplyer.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetScoreMultiplierTimeLevel() == 4)
		{
			sliderMultiplyer.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetScoreMultiplierTimeLevel() == 5)
		{
			sliderMultiplyer.sliderValue = 1;
			multiplyerStrengthLabel.text = "Hey!Max Limit Reached";
			
		}
	}
	public void CoinDoublerProgressSliderUpdate()
	{
		if(purchaseValue.GetCoinDoubleTimeLevel() == 1)
		{
			sliderCoindoubler.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetCoinDoubleTimeLevel() == 2)
		{
			sliderCoindoubler.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetCoinDoubleTimeLevel() == 3)
		{
			sliderCoindoubler.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetCoinDoubleTimeLevel() == 4)
		{
			sliderCoindoubler.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetCoinDoubleTimeLevel() == 5)
		{
			sliderCoindoubler.sliderValue = 1;
			coinDoublerStrengthLabel.text = "Hey!Max Limit Reached";
			
		}
	}

	public void ShieldProgressSliderUpdate()
	{
		if(purchaseValue.GetShieldTimeLevel() == 1)
		{
			sliderShield.sliderValue = 0.22f;
		}
		else if(purchaseValue.GetShieldTimeLevel() == 2)
		{
			sliderShield.sliderValue = 0.42f;
		}
		else if(purchaseValue.GetShieldTimeLevel() == 3)
		{
			sliderShield.sliderValue = 0.61f;
		}
		else if(purchaseValue.GetShieldTimeLevel() == 4)
		{
			sliderShield.sliderValue = 0.8f;
		}
		else if(purchaseValue.GetShieldTimeLevel() == 5)
		{
			sliderShield.sliderValue = 1;
			shieldStrengthLabel.text = "Hey!Max Limit Reached";
			
		}
	}

	/// <summary>
	/// Builds a one-entry parameter dictionary whose key matches the event name and whose value is
	/// the level read after the purchase, then logs it through clickManagerScript.mNerdFlurry. A
	/// tag that matches no branch sends nothing.
	/// </summary>
	private void sendFlurrydata(string tagpowerup)
	{
		Dictionary<string, string> flurryParams = new Dictionary<string, string>();
		
		
		if(tagpowerup == "shield")
		{
			flurryParams.Add("Shield purchased",purchaseValue.GetShieldTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent( "Shield purchased", flurryParams,false );
		}
		else if(tagpowerup == "Magnet")
		{
			flurryParams.Add("Magnet purchased",purchaseValue.GetMagnetTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent( "Magnet purchased", flurryParams,false );
		}
		else if(tagpowerup == "Multiplier")
		{
			flurryParams.Add("Multiplier purchased",purchaseValue.GetScoreMultiplierTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent( "Multiplier purchased", flurryParams,false );
		}
		else if(tagpowerup == "Coindoubler")
		{
			flurryParams.Add("Coindoubler purchased",purchaseValue.GetCoinDoubleTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent( "Coindoubler purchased", flurryParams,false );
		}
		else if(tagpowerup == "Boost")
		{
			flurryParams.Add("Boost purchased",purchaseValue.GetSprintTimeLevel().ToString());
			clickManagerScript.mNerdFlurry.LogEvent( "Boost purchased", flurryParams,false );
		}
		else if(tagpowerup == "fb")
		{
			// This branch sends a fixed value instead of a level, and its event name differs from
			// its parameter key.
			flurryParams.Add("fb clicked","coins saved");
			clickManagerScript.mNerdFlurry.LogEvent( "fb like  purchased", flurryParams,false );
		}
	}
}
