/*
 * Runs the main menu's opening sequence: a loading panel with an ad banner appears first. A
 * coroutine then reveals and animates the two menu panels on a timed schedule before hiding the
 * loading panel. Interstitial ads are loaded at Start and shown from Update while the five-second
 * loading window lasts. The scene buttons remove the menu banner before switching scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;





public class MainMenu : MonoBehaviour {

	public GameObject MainPanel1, MainPanel2, LoadingPanel, settingPanel;
	IEnumerator coroutine;
	float loadingPanelTime;
	 bool adBool ;
	// Use this for initialization
	void Start () {






		adBool = true;

	
		// Seconds during which Update keeps showing the loading banner and trying interstitials;
		// it counts down by frame time.
		loadingPanelTime = 5;

		MainPanel1.SetActive (false);
		MainPanel2.SetActive (false);
		LoadingPanel.SetActive (true);


		MainPanel1.GetComponent<Animator> ().enabled = false;
		MainPanel2.GetComponent<Animator> ().enabled = false;
		LoadingPanel.GetComponent<Animator> ().enabled = true;


		coroutine = WaitandDisplay ();

		// Loading the interstitial here lets Update show it as soon as isInterstitialReady reports
		// true.
		admob.Admob.Instance().initAdmob("","ca-app-pub-0000000000000000/0000000001");
		admob.Admob.Instance().loadInterstitial();





		StartCoroutine (coroutine);


	
	}

	// Update is called once per frame
	void Update () {


		loadingPanelTime -= Time.deltaTime;

		if (loadingPanelTime > 0)
		{
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(350, 200), admob.AdPosition.BOTTOM_LEFT, 0,"ca-app-pub-0000000000000000/0000000002","loading");
		
			if (adBool) {
				// adBool limits the startup interstitial to one showing; a new one is loaded right
				// after so a later request has one ready.
				if(admob.Admob.Instance().isInterstitialReady()){admob.Admob.Instance().showInterstitial();admob.Admob.Instance().loadInterstitial();adBool=false;}
			}
			
			// GamePlayPanelScript.admobchk asks for another interstitial from gameplay and is
			// cleared once one is shown.
			if (GamePlayPanelScript.admobchk) {
				if(admob.Admob.Instance().isInterstitialReady()){admob.Admob.Instance().showInterstitial();admob.Admob.Instance().loadInterstitial();GamePlayPanelScript.admobchk=false;}
			}
			LoadingPanel.SetActive (true);
		} 
	
	}




	/// <summary>
	/// Timeline from Start: at 2 s the panels appear with the main banner, at 4 s their animators
	/// start, at 6.5 s MainPanel1's animator stops and at 11.5 s the loading panel is hidden. The
	/// loading banner is removed again after each wait because Update keeps showing it until its
	/// 5-second countdown ends.
	/// </summary>
	IEnumerator WaitandDisplay(){
		yield return new WaitForSeconds (2f);

		admob.Admob.Instance().removeNativeBanner("loading");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(400, 200), admob.AdPosition.BOTTOM_LEFT, 0,"ca-app-pub-0000000000000000/0000000002","main");


		MainPanel1.SetActive (true);
		MainPanel2.SetActive (true);

		yield return new WaitForSeconds (2f);
		admob.Admob.Instance().removeNativeBanner("loading");

		MainPanel1.GetComponent<Animator> ().enabled = true;
		MainPanel2.GetComponent<Animator> ().enabled = true;

		yield return new WaitForSeconds (2.5f);
		admob.Admob.Instance().removeNativeBanner("loading");

		MainPanel1.GetComponent<Animator> ().enabled = false;

		yield return new WaitForSeconds (5f);

		admob.Admob.Instance().removeNativeBanner("loading");

		LoadingPanel.GetComponent<Animator> ().enabled = false;
		LoadingPanel.SetActive (false);
	}


	public void play()
	{
		// The main banner is removed before the scene change.
		admob.Admob.Instance().removeNativeBanner("main");

		SceneManager.LoadScene ("Level Selection");
	}



	public void CarSelection(){
		admob.Admob.Instance().removeNativeBanner("main");
		SceneManager.LoadScene ("Car Selection");
	}

	public void Setting(){
		
		settingPanel.SetActive (true);

	}
}
