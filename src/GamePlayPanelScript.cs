/*
 * Drives the in-level UI: the pause, complete, fail, settings and fuel-purchase panels, the sound
 * toggles and the steering mode. Other scripts raise static flags (Carhandle.activePausePanel and
 * activeFailPanel, activeCompletePanel, activePanelfuel and the MainMenuPanel control flags), and
 * Update polls them every frame to show panels, freeze Time.timeScale, place native ads and show
 * one full-screen ad per scene. Button handlers undo this: they remove the named native banners,
 * restore timeScale to 1, clear the flags and usually load another scene. Fuel purchases pass
 * through theFuelCounter, set by the Fuel buttons, and fuelCounter, which Fuel.Update turns into
 * gauge fill.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GamePlayPanelScript : MonoBehaviour 
{
	/// <summary>
	/// Stays true until one full-screen ad has been shown from the pause, complete or fail branch;
	/// only Start resets it, so each scene load allows one.
	/// </summary>
	private bool adBool;
	/// <summary>
	/// Set by startTheVideo; Update then waits until the AdMob interstitial is ready before showing
	/// it.
	/// </summary>
	private bool adBool1;

	public GameObject pausePanel;
	public GameObject completePanel;
	public GameObject failPanel;
	public GameObject settingPanel;
	public GameObject quitPanel;
	public GameObject FuelPanel;
	public GameObject SoundOnButn;
	public GameObject SoundOffButn;
	public GameObject VideoButton;

	public GameObject leftPadel;
	public GameObject rightPadel;
	public static bool SteeringUse;
	public static bool tiltuse;

	public static bool videoButtonActive;
	public GameObject fillFuel10;
	public GameObject fillFuel20;
	public GameObject fillFuel50;
	/// <summary>
	/// Purchase amount (10, 20 or 50) handed to Fuel.Update, which adds that many percent of fuel
	/// and resets this to 0.
	/// </summary>
	public static int fuelCounter;
	/// <summary>
	/// Holds the chosen option: 0 right after the fuel trigger, then 10, 20 or 50 from the Fuel
	/// buttons; FuelSelect charges that many points.
	/// </summary>
	public static int theFuelCounter;
	public static bool activePanelfuel;

	public static bool activeCompletePanel;
	public static bool activePrizeText;

	public static bool admobchk;

	public GameObject Wintext;
	public GameObject notEnoughtCash;
	public UnityEngine.UI.Text PrizeText;

	/// <summary>
	/// The fuel trigger sets this to 1, so the panel's one-time reset runs on the next Update; the
	/// reset then increments it past 1.
	/// </summary>
	public static int fuelPanelCounter;
	public UnityEngine.UI.Text fuelMoneyText;
			

	void Start () 
	{
		admobchk = false;

		adBool = true;
		adBool1 = false;
		VideoButton.SetActive (false);
		activePrizeText = false;
		Wintext.SetActive (false);
		SoundOffButn.SetActive (false);
		SoundOnButn.SetActive (true);
		fillFuel50.SetActive (false);
		fillFuel20.SetActive (false);
		fillFuel10.SetActive (true);


		// Starts each ad network and loads a first interstitial, then shows the small in-game
		// native banner keyed "game", which the pause, complete and fail branches remove for
		// larger ones.
		admob.Admob.Instance().initAdmob("","YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadInterstitial();
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS); 
		Heyzap.HZInterstitialAd.fetch();
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_GAME_NATIVE_UNIT_ID", "game");

	}


	void Update () 
	{
		if(adBool1)
		{
			// Shows the requested interstitial and loads the next one; setting both Fuel counters
			// to 2 makes Fuel.Update refill the gauge to half once.
			if(admob.Admob.Instance().isInterstitialReady()) 
			{
				admob.Admob.Instance().showInterstitial();
				admob.Admob.Instance().loadInterstitial();
				adBool1 = false;
				Fuel.videoCounter = 2;
				Fuel.fuelIsEmpty = 2;
			}
		}

		// Totalpoints is the balance spent on fuel; it is re-read every frame, so purchases show
		// at once.
		fuelMoneyText.text = PlayerPrefs.GetInt ("Totalpoints").ToString();

		if(videoButtonActive)
		{
			VideoButton.SetActive (true);
		}
		if(!videoButtonActive)
		{
			VideoButton.SetActive (false);
		}

		if(activePrizeText)
		{
			PrizeText.text = PlayerPrefs.GetInt ("levelPoints").ToString();
			Wintext.SetActive (true);
		}

		// Update keeps running at a timeScale of 0, so this branch runs on every paused frame and
		// re-issues the banner calls; only the full-screen ad is gated by adBool.
		if(Carhandle.activePausePanel)
		{
			admob.Admob.Instance().removeNativeBanner("game");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 200),admob.AdPosition.MIDDLE_LEFT, 0, "YOUR_ADMOB_PANEL_NATIVE_UNIT_ID", "pause");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 200),admob.AdPosition.MIDDLE_RIGHT, 0, "YOUR_ADMOB_PANEL_NATIVE_UNIT_ID", "pause1");
			pausePanel.GetComponent<Animator>().enabled = true; 
			pausePanel.SetActive (true);


			// Falls back from Unity Ads to Heyzap to StartApp; StartApp is the last resort and is
			// called with no availability check.
			if(adBool)
			{
				if (Advertisement.IsReady())
				{
					Advertisement.Show ();
					adBool = false;
				}

				else if(Heyzap.HZInterstitialAd.isAvailable())
				{
					Heyzap.HZInterstitialAd.show(); 
					Heyzap.HZInterstitialAd.fetch();
					adBool = false;
				}
				else
				{
					StartApp.StartAppWrapper.showAd (); 
					StartApp.StartAppWrapper.loadAd ();
					adBool = false;
				}
			}
		}

		if(activePanelfuel)
		{
			// Runs once per panel opening: it sets the choice back to the 10 option and warns
			// early if the balance is below 10.
			if(fuelPanelCounter == 1)
			{
				fillFuel50.SetActive (false);
				fillFuel20.SetActive (false);
				fillFuel10.SetActive (true);

				if(PlayerPrefs.GetInt("Totalpoints") < 10)
				{
					notEnoughtCash.SetActive (true);
				}

				fuelPanelCounter++;
			}
			FuelPanel.SetActive (true);
		} 

		// Whichever control flag is true clears the other two, so at most one mode survives; if
		// several are set, steering wins because it is checked first.
		if(MainMenuPanel.SteerUse)
		{
			MainMenuPanel.UsingleftRight = false;
			MainMenuPanel.tiiltuse = false;
			Steering ();
		}

		if(MainMenuPanel.UsingleftRight)
		{
			MainMenuPanel.SteerUse = false;
			MainMenuPanel.tiiltuse = false;
			LeftRight ();
		}

		if(MainMenuPanel.tiiltuse)
		{
			MainMenuPanel.SteerUse = false;
			MainMenuPanel.UsingleftRight = false;
			tilt ();
		}

		if(activeCompletePanel)
		{
			admob.Admob.Instance().removeNativeBanner("game");
			// Freezes physics and the Carhandle countdown; the flag stays set until home, Restart
			// or next clears it.
			Time.timeScale = 0f; 
			completePanel.SetActive(true);
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 200),admob.AdPosition.MIDDLE_LEFT, 0, "YOUR_ADMOB_PANEL_NATIVE_UNIT_ID", "cmpltpanel1");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 200),admob.AdPosition.MIDDLE_RIGHT, 0, "YOUR_ADMOB_PANEL_NATIVE_UNIT_ID", "cmpltpanel2");

			if(adBool)
			{
				if(Advertisement.IsReady())
				{
					Advertisement.Show ();
					adBool = false;
				}

				else if(Heyzap.HZInterstitialAd.isAvailable())
				{
					Heyzap.HZInterstitialAd.show(); 
					Heyzap.HZInterstitialAd.fetch();
					adBool = false;
				}
				else
				{
					StartApp.StartAppWrapper.showAd (); 
					StartApp.StartAppWrapper.loadAd ();
					adBool = false;
				}
			}
		}

		if(Carhandle.activeFailPanel)
		{
			Time.timeScale = 0f;
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 200),admob.AdPosition.MIDDLE_LEFT, 0, "YOUR_ADMOB_PANEL_NATIVE_UNIT_ID", "Fail");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 200),admob.AdPosition.MIDDLE_RIGHT, 0, "YOUR_ADMOB_PANEL_NATIVE_UNIT_ID", "Fail1");
			admob.Admob.Instance().removeNativeBanner("game");

			// Here Heyzap is tried before Unity Ads, the reverse of the pause and complete order.
			if(adBool)
			{
				if(Heyzap.HZInterstitialAd.isAvailable())
				{
					Heyzap.HZInterstitialAd.show(); 
					Heyzap.HZInterstitialAd.fetch();
					adBool = false;
				}
				else if (Advertisement.IsReady())
				{
					Advertisement.Show ();
					adBool = false;
				}
				else
				{
					StartApp.StartAppWrapper.showAd (); 
					StartApp.StartAppWrapper.loadAd ();
					adBool = false;
				}
			}
			failPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Removes all seven banner keys this script uses, since a panel may have left any of them up,
	/// then clears the static flags, which outlive the scene, before loading the main menu.
	/// </summary>
	public void home()
	{
		admobchk = true;
		admob.Admob.Instance().removeNativeBanner("pause");
		admob.Admob.Instance().removeNativeBanner("pause1");
		admob.Admob.Instance().removeNativeBanner("cmpltpanel1");
		admob.Admob.Instance().removeNativeBanner("cmpltpanel2");
		admob.Admob.Instance().removeNativeBanner("Fail");
		admob.Admob.Instance().removeNativeBanner("Fail1");
		admob.Admob.Instance().removeNativeBanner("game");
		Time.timeScale = 1f; 
		FuelPanel.SetActive (false);
		Carhandle.activePausePanel = false;
		pausePanel.SetActive (false);
		failPanel.SetActive (false);
		Carhandle.activeFailPanel = false;
		activeCompletePanel = false;
		SceneManager.LoadScene ("MainMenu");
	}

	public void settings()
	{	
		admob.Admob.Instance().removeNativeBanner("pause");
		admob.Admob.Instance().removeNativeBanner("pause1");
		settingPanel.SetActive (true);
	}

	public void resume()
	{
		admob.Admob.Instance().removeNativeBanner("pause");
		admob.Admob.Instance().removeNativeBanner("pause1");
		// Restores the small in-game banner that the pause branch removed.
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_GAME_NATIVE_UNIT_ID", "game");
		Time.timeScale = 1f; 
		Carhandle.activePausePanel = false;
		pausePanel.SetActive (false);
		settingPanel.SetActive (false);
	}

	public void Restart()
	{
		admob.Admob.Instance().removeNativeBanner("pause");
		admob.Admob.Instance().removeNativeBanner("pause1");
		admob.Admob.Instance().removeNativeBanner("Fail");
		admob.Admob.Instance().removeNativeBanner("Fail1");
		admob.Admob.Instance().removeNativeBanner("cmpltpanel1");
		admob.Admob.Instance().removeNativeBanner("cmpltpanel2");
		Time.timeScale = 1f; 
		Carhandle.activePausePanel = false;
		admob.Admob.Instance().removeNativeBanner("game");
		pausePanel.SetActive (false);
		failPanel.SetActive (false);
		Carhandle.activeFailPanel = false;
		activeCompletePanel = false;
		// Reloads the current scene by index; Start then resets adBool, so another full-screen ad
		// may show.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void CarSelection()
	{
		admob.Admob.Instance().removeNativeBanner("pause");
		admob.Admob.Instance().removeNativeBanner("pause1");
		admob.Admob.Instance().removeNativeBanner("game");
		Carhandle.activePausePanel = false;
		pausePanel.SetActive (false);
		failPanel.SetActive (false);
		Carhandle.activeFailPanel = false;
		Time.timeScale = 1f; 
		SceneManager.LoadScene ("Car Selection");
	}

	public void Like()
	{
		admob.Admob.Instance().removeNativeBanner("pause");
		admob.Admob.Instance().removeNativeBanner("pause1");
		admob.Admob.Instance().removeNativeBanner("Fail");
		admob.Admob.Instance().removeNativeBanner("Fail1");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.offroaddriving");
	}

	public void settingCross()
	{
		admob.Admob.Instance().removeNativeBanner("pause");
		admob.Admob.Instance().removeNativeBanner("pause1");
		settingPanel.SetActive (false);
	}

	public void next()
	{
		admob.Admob.Instance().removeNativeBanner("cmpltpanel1");
		admob.Admob.Instance().removeNativeBanner("cmpltpanel2");
		admob.Admob.Instance().removeNativeBanner("game");
		Time.timeScale = 1f; 
		activeCompletePanel = false;
		SceneManager.LoadScene ("Level Selection");
	}

	/// <summary>
	/// SoundOn handles the on button: it mutes all audio through AudioListener.volume and swaps in
	/// the off button, and SoundOff does the reverse.
	/// </summary>
	public void SoundOn()
	{
		SoundOnButn.SetActive (false); 
		SoundOffButn.SetActive (true);
		AudioListener.volume = 0;
	}

	public void SoundOff()
	{
		SoundOffButn.SetActive (false); 
		SoundOnButn.SetActive (true);
		AudioListener.volume = 1;
	}

	/// <summary>
	/// Steering, LeftRight and tilt each set this script's own SteeringUse and tiltuse pair, show
	/// the left and right pedals only for LeftRight, and clear the other MainMenuPanel flags.
	/// </summary>
	public void Steering()
	{
		MainMenuPanel.UsingleftRight = false;

		MainMenuPanel.tiiltuse = false;

		leftPadel.SetActive (false);
		rightPadel.SetActive (false);
		tiltuse = false;
		SteeringUse = true;	
	}

	public void LeftRight()
	{
		MainMenuPanel.SteerUse = false;

		MainMenuPanel.tiiltuse = false;

		tiltuse = false;
		SteeringUse = false;
		leftPadel.SetActive (true);
		rightPadel.SetActive (true);
	}

	public void tilt()
	{
		MainMenuPanel.SteerUse = false;

		MainMenuPanel.UsingleftRight = false;

		leftPadel.SetActive (false);
		rightPadel.SetActive (false);
		SteeringUse = false;
		tiltuse = true;

	}

	/// <summary>
	/// The buttons cycle the choice: Fuel10 moves to the 20 option, Fuel20 to 50 and Fuel50 back to
	/// 10. Each records its choice in theFuelCounter only when Totalpoints covers it.
	/// </summary>
	public void Fuel10()
	{
		fillFuel10.SetActive(false);
		fillFuel50.SetActive(false);
		fillFuel20.SetActive(true);


		if(PlayerPrefs.GetInt("Totalpoints") >= 20)
		{
			theFuelCounter = 20;
			notEnoughtCash.SetActive (false);
		}
		else
		{
			// With a short balance, theFuelCounter keeps its previous value.
			notEnoughtCash.SetActive (true);
		}

	}

	public void Fuel20()
	{
		fillFuel10.SetActive(false);
		fillFuel20.SetActive(false);
		fillFuel50.SetActive(true);
		if(PlayerPrefs.GetInt("Totalpoints") >= 50)
		{
			theFuelCounter = 50;
			notEnoughtCash.SetActive (false);
		}
		else
		{
			notEnoughtCash.SetActive (true);
		}

	}

	public void Fuel50()
	{
		fillFuel50.SetActive(false);
		fillFuel20.SetActive(false);
		fillFuel10.SetActive(true);

		if(PlayerPrefs.GetInt("Totalpoints") >= 10)
		{
			theFuelCounter = 10;
			notEnoughtCash.SetActive (false);
		}
		else
		{
			notEnoughtCash.SetActive (true);
		}

	}

	/// <summary>
	/// Charges Totalpoints for the chosen amount and sets fuelCounter for Fuel.Update; a choice of
	/// 0 is charged like 10. For example, 35 points with choice 20 leaves 15 and adds 0.2 fill. The
	/// panel closes whether or not the purchase succeeded.
	/// </summary>
	public void FuelSelect()
	{
		if(theFuelCounter == 0)
		{
			if(PlayerPrefs.GetInt("Totalpoints") >= 10)
			{
				PlayerPrefs.SetInt ("Totalpoints",PlayerPrefs.GetInt("Totalpoints") - 10);
				fuelCounter = 10;
				fuelMoneyText.text = PlayerPrefs.GetInt ("Totalpoints").ToString();
			}
			else
			{
				notEnoughtCash.SetActive (true);
			}



		}

		if(theFuelCounter == 10)
		{
			if(PlayerPrefs.GetInt("Totalpoints") >= 10)
			{
				PlayerPrefs.SetInt ("Totalpoints",PlayerPrefs.GetInt("Totalpoints") - 10);
				fuelCounter = 10;
				fuelMoneyText.text = PlayerPrefs.GetInt ("Totalpoints").ToString();
			}
			else
			{
				notEnoughtCash.SetActive (true);
			}


		}

		if(theFuelCounter == 20)
		{
			if(PlayerPrefs.GetInt("Totalpoints") >= 20)
			{
				PlayerPrefs.SetInt ("Totalpoints",PlayerPrefs.GetInt("Totalpoints") - 20);
				fuelCounter = 20;
				fuelMoneyText.text = PlayerPrefs.GetInt ("Totalpoints").ToString();
			}
			else
			{
				notEnoughtCash.SetActive (true);
			}

		}

		if(theFuelCounter == 50)
		{
			if(PlayerPrefs.GetInt("Totalpoints") >= 50)
			{
				PlayerPrefs.SetInt ("Totalpoints",PlayerPrefs.GetInt("Totalpoints") - 50);
				fuelCounter = 50;
				fuelMoneyText.text = PlayerPrefs.GetInt ("Totalpoints").ToString();
			}
			else
			{
				notEnoughtCash.SetActive (true);
			}

		}

		activePanelfuel = false;
		FuelPanel.SetActive (false);

	}

	public void FuelCross()
	{
		notEnoughtCash.SetActive (false);
		activePanelfuel = false;
		FuelPanel.SetActive (false);
	}

	/// <summary>
	/// Only arms the request; Update shows the interstitial once it is ready.
	/// </summary>
	public void startTheVideo()
	{
		adBool1 = true;
	}
}
