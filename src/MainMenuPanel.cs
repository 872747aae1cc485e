/*
 * Handles the settings panel: opening and closing it, muting and unmuting global audio, opening
 * store pages, quitting, and choosing one of three control modes. The chosen mode is kept in
 * static flags. Each mode button also lights its own indicator and turns off the other two.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuPanel : MonoBehaviour {
	public GameObject settingPanel;
	public GameObject SoundOnButn;
	public GameObject SoundOffButn;
	/// <summary>
	/// Choosing one mode sets its own flag and clears the other two, so only one is true at once.
	/// </summary>
	public static bool SteerUse;
	public static bool tiiltuse;
	public static bool UsingleftRight;
	public GameObject SteeringLight;
	public GameObject TiltLight;
	public GameObject leftRightLight;

	// Use this for initialization
	void Start () {


		// Start shows the left/right indicator and the sound-on button as the default display; the
		// static mode flags are not touched here.
		leftRightLight.SetActive (true);
		SoundOnButn.SetActive (true);

		
	}
	
	// Update is called once per frame
	void Update () {


	
	}




	public void SettingButn()
	{

		settingPanel.SetActive (true);

	}

	public void settingButtonCross(){

		settingPanel.SetActive (false);
	}

	public void Likebutn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.driving.bus.hill.simulator.apps");
	}

	public void OpenPage()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio+Games");
	}

	public void Exit()
	{
		Application.Quit ();
	}


	/// <summary>
	/// Pressing the visible sound-on button mutes all audio by setting the global listener volume
	/// to 0 and swaps in the sound-off button; SoundOff reverses both.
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


	public void Steering()
	{
		
		leftRightLight.SetActive (false);
		TiltLight.SetActive (false);
		SteeringLight.SetActive (true);
		SteerUse = true;
		// The chained assignment clears both other mode flags in one statement; LeftRight and tilt
		// do the same for their pairs.
		UsingleftRight = tiiltuse = false;
	}

	public void LeftRight()
	{
		SteeringLight.SetActive (false);
		TiltLight.SetActive (false);
		leftRightLight.SetActive (true);
		UsingleftRight = true;
		SteerUse = tiiltuse = false;
	}

	public void tilt()
	{

		leftRightLight.SetActive (false);
		SteeringLight.SetActive (false);
		TiltLight.SetActive (true);
		tiiltuse = true;
		SteerUse = UsingleftRight = false;
		
	}

}
