/*
 * Runs the level countdown and the drive/reverse control swap. Start shows the drive controls and
 * copies LevelSelection.timeGiven into the static time. Update counts down while
 * carScript.startTheTime holds, and at zero stops the clock and sets activeFailPanel, which
 * GamePlayPanelScript polls.
 */
using UnityEngine;
using UnityEngine.UI;



public class Carhandle : MonoBehaviour 
{

	public GameObject GearDrive;
	public GameObject GearReverse;
	public GameObject AccPadal;
	public GameObject ReversePadal;
	public static bool activePausePanel;
	public static bool activeFailPanel;
	public UnityEngine.UI.Text timeText;
	public static float time;
   
	void Start () 
	{
		GearReverse.SetActive (false);
		ReversePadal.SetActive (false);	
		GearDrive.SetActive (true);
		AccPadal.SetActive (true);
		activeFailPanel = false;
		time = LevelSelection.timeGiven;

	}

	void Update () 
	{

		if(carScript.startTheTime == true)
		{
			// This uses scaled deltaTime, so the timeScale of 0 set by pauseBtton stops the
			// countdown.
			time -= Time.deltaTime;
			timeText.text = time.ToString("0.00");

		}

		if(carScript.startTheTime == false)
		{
			timeText.text = time.ToString("0.00");
		}

		if(time <= 0)
		{
			timeText.text = "0.00";
			carScript.startTheTime = false;
			activeFailPanel = true;
		}







	}

	/// <summary>
	/// Accelarator swaps to the reverse gear and pedal, and Reverse swaps back to drive.
	/// </summary>
	public void Accelarator()
	{
		GearDrive.SetActive (false);
		AccPadal.SetActive (false);
		GearReverse.SetActive (true);
		ReversePadal.SetActive (true);

	}

	public void Reverse()
	{
		GearReverse.SetActive (false);
		ReversePadal.SetActive (false);	
		GearDrive.SetActive (true);
		AccPadal.SetActive (true);
	}

	public void pauseBtton()
	{

		Time.timeScale = 0f;
		activePausePanel = true;

	}
}
