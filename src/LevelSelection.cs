/*
 * Each LevelN button stores the level index, the prize in "levelPoints" and the time limit in the
 * static timeGiven, which Carhandle reads, then starts a loading phase. Update shows the loading
 * panel and ads while loadTime counts down from 5 seconds. Once loadTime reaches 2, it removes the
 * loading banners and loads the matching "OffRoad N" scene, so the loading screen lasts about 3
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EasyRoads3D;


public class LevelSelection : MonoBehaviour 
{
	/// <summary>
	/// Allows one interstitial per visit to this scene.
	/// </summary>
	private bool adBool;
	/// <summary>
	/// Static so it survives the scene change; Carhandle.Start copies it into its countdown.
	/// </summary>
	public static float timeGiven;
	private bool startLoadingTime;
	/// <summary>
	/// Set to 5 in each Start and decreased only while startLoadingTime is true, so the load check
	/// below cannot fire before a level is chosen.
	/// </summary>
	private float loadTime;
	public GameObject LoadingPanel;
	/// <summary>
	/// Ranges from 1 to 10 and picks the scene; it is 0 until a button is pressed, which matches no
	/// scene.
	/// </summary>
	private int levelCounter;


	void Start ()
	{
		adBool = true;
		LoadingPanel.SetActive (false);
		startLoadingTime = false;
		loadTime = 5f;

		// Loads an interstitial early so it may be ready during the loading phase.
		admob.Admob.Instance().initAdmob("","YOUR_ADMOB_LEVEL_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadInterstitial();
	}
	
	void Update () 
	{
		if(startLoadingTime)
		{
			LoadingPanel.SetActive (true);
			loadTime -= Time.deltaTime;

			// The banner calls repeat every frame of the phase; the interstitial is tried each
			// frame until it is ready, then shown once.
			if(loadTime > 0)
			{
				admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 200),admob.AdPosition.MIDDLE_LEFT, 0, "YOUR_ADMOB_LOADING_NATIVE_UNIT_ID", "LoadingLS1");
				admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 200),admob.AdPosition.MIDDLE_RIGHT, 0, "YOUR_ADMOB_LOADING_NATIVE_UNIT_ID", "LoadingLS2");
				admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0,"loadingB");
				if(adBool) 
				{
					if(admob.Admob.Instance().isInterstitialReady()) 
					{
						admob.Admob.Instance().showInterstitial();
						adBool = false;
					}
				}
			}
		}

		// loadTime first drops to or below 2 after about 3 seconds; for example, 5 minus 180
		// frames of 1/60 s gives 2. The scene loads on that frame.
		if(loadTime <= 2)
		{
			// Each branch removes the loading banners by their keys, then loads OffRoad N for
			// levelCounter N.
			if(levelCounter == 1)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 1");
			}

			if(levelCounter == 2)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 2");
			}

			if(levelCounter == 3)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 3");
			}

			if(levelCounter == 4)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 4");
			}

			if(levelCounter == 5)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 5");
			}

			if(levelCounter == 6)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 6");
			}

			if(levelCounter == 7)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 7");
			}

			if(levelCounter == 8)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 8");
			}

			if(levelCounter == 9)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 9");
			}

			if(levelCounter == 10)
			{
				admob.Admob.Instance().removeNativeBanner("LoadingLS1");
				admob.Admob.Instance().removeNativeBanner("LoadingLS2");
				admob.Admob.Instance().removeBanner("loadingB");
				SceneManager.LoadScene("OffRoad 10");
			}

		}


	}

	/// <summary>
	/// Each LevelN button sets LevelNumber to N-1, a prize in levelPoints from 100 up to 5000, and
	/// a time limit of 40 to 70 seconds; for example, Level9 gives 4000 points and 40 seconds.
	/// </summary>
	public void Level1()
	{
		startLoadingTime = true;
		levelCounter = 1;
		PlayerPrefs.SetInt ("LevelNumber",0);
		// GamePlayPanelScript shows levelPoints as the prize text when activePrizeText is set.
		PlayerPrefs.SetInt("levelPoints",100);
		timeGiven = 50;
	}

	public void Level2()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",1);
		PlayerPrefs.SetInt("levelPoints",200);
		timeGiven = 60;
		levelCounter = 2;
	}

	public void Level3()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",2);
		PlayerPrefs.SetInt("levelPoints",400);
		timeGiven = 55;
		levelCounter = 3;
	}

	public void Level4()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",3);
		PlayerPrefs.SetInt("levelPoints",800);
		timeGiven = 70;
		levelCounter = 4;
	}

	public void Level5()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",4);
		PlayerPrefs.SetInt("levelPoints",1600);
		timeGiven = 55;
		levelCounter = 5;
	}

	public void Level6()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",5);
		PlayerPrefs.SetInt("levelPoints",2000);
		timeGiven = 60;
		levelCounter = 6;
	}

	public void Level7()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",6);
		PlayerPrefs.SetInt("levelPoints",2500);
		timeGiven = 50;
		levelCounter = 7;
	}

	public void Level8()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",7);
		PlayerPrefs.SetInt("levelPoints",3000);
		timeGiven = 60;
		levelCounter = 8;
	}

	public void Level9()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",8);
		PlayerPrefs.SetInt("levelPoints",4000);
		timeGiven = 40;
		levelCounter = 9;
	}

	public void Level10()
	{
		startLoadingTime = true;
		PlayerPrefs.SetInt ("LevelNumber",9);
		PlayerPrefs.SetInt("levelPoints",5000);
		timeGiven = 50;
		levelCounter = 10;
	}

	public void Back()
	{
		SceneManager.LoadScene("MainMenu");
	}
}
