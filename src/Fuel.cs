/*
 * Keeps the fuel gauge, an Image fillAmount where 1 is full, saved to the "currentFuel"
 * PlayerPrefs key and shown as a percent. Start restores the saved value, or fills the gauge on a
 * first run. Update drains it while the up arrow is held, adds 0.1, 0.2 or 0.5 when
 * GamePlayPanelScript.fuelCounter is 10, 20 or 50, and refills it to half after the interstitial.
 * Entering a "Gari"-tagged trigger opens the fuel panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fuel : MonoBehaviour 
{
	public UnityEngine.UI.Image currentFuel;
	public UnityEngine.UI.Text ratiotext;
	private bool feeul;
	public static bool keyPressed;
	public int refill;
	private int counter;
	public static int refillCounter;
	public static int fuelIsEmpty;
	public static int videoCounter;

	/// <summary>
	/// This is static, so it survives scene reloads; after the first Start it is 2, and later
	/// Starts skip the first-run check.
	/// </summary>
	public static int firstfuelCounter = 1;

	void Start ()
	{
		currentFuel.fillAmount = 1;

		if(firstfuelCounter == 1)
		{
			// firstTimeFuel becomes 1 only once the up arrow drains fuel, so until then the first
			// Start of each session selects car 1 and starts full.
			if(PlayerPrefs.GetInt("firstTimeFuel") != 1)
			{
				PlayerPrefs.SetInt ("selectCar",1);
				currentFuel.fillAmount = 1;
				PlayerPrefs.SetFloat ("currentFuel",currentFuel.fillAmount);
				ratiotext.text = (currentFuel.fillAmount * 100).ToString("0") + "%";
			}
			else
			{
				currentFuel.fillAmount = PlayerPrefs.GetFloat("currentFuel");
				ratiotext.text = (currentFuel.fillAmount * 100).ToString("0") + "%";
			}

			firstfuelCounter++;
		}
		else
		{
			currentFuel.fillAmount = PlayerPrefs.GetFloat("currentFuel");
			ratiotext.text = (currentFuel.fillAmount * 100).ToString("0") + "%";
		}
	}

	// Update is called once per frame
	void Update () 
	{

		// GamePlayPanelScript sets both values to 2 after showing the interstitial; moving
		// fuelIsEmpty to 3 makes the half refill happen only once.
		if(fuelIsEmpty == 2 && videoCounter == 2)
		{
			currentFuel.fillAmount = .5f;
			PlayerPrefs.SetFloat ("currentFuel",currentFuel.fillAmount);
			ratiotext.text = (currentFuel.fillAmount * 100).ToString("0") + "%";
			fuelIsEmpty = 3;
		}
		if(currentFuel.fillAmount <= 0)
		{
			fuelIsEmpty = 1;
			videoCounter = 1;
		}

		if(GamePlayPanelScript.fuelCounter == 10)
		{
			currentFuel.fillAmount += 0.1f;
			PlayerPrefs.SetFloat ("currentFuel",currentFuel.fillAmount);
			ratiotext.text = (currentFuel.fillAmount * 100).ToString("0") + "%";
			GamePlayPanelScript.fuelCounter = 0;
		}

		if(GamePlayPanelScript.fuelCounter == 20)
		{
			currentFuel.fillAmount += 0.2f;
			PlayerPrefs.SetFloat ("currentFuel",currentFuel.fillAmount);
			ratiotext.text = (currentFuel.fillAmount * 100).ToString("0") + "%";
			GamePlayPanelScript.fuelCounter = 0;
		}

		if(GamePlayPanelScript.fuelCounter == 50)
		{
			currentFuel.fillAmount += 0.5f;
			PlayerPrefs.SetFloat ("currentFuel",currentFuel.fillAmount);
			ratiotext.text = (currentFuel.fillAmount * 100).ToString("0") + "%";
			GamePlayPanelScript.fuelCounter = 0;
		}

		if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			keyPressed = true;
		}

		if(Input.GetKeyUp(KeyCode.UpArrow))
		{
			keyPressed = false;
		}

		if(keyPressed)
		{
			PlayerPrefs.SetInt ("firstTimeFuel", 1);
			// Drains 0.001 of the gauge per second of held key, which is 0.1 percent, so a full
			// tank lasts 1000 seconds.
			currentFuel.fillAmount -=Time.deltaTime / 1000;
			PlayerPrefs.SetFloat ("currentFuel",currentFuel.fillAmount);
			ratiotext.text = (currentFuel.fillAmount * 100).ToString("0") + "%";
		}
		// Reset every frame, so any purchase amount is added at most once.
		GamePlayPanelScript.fuelCounter = 0;

	}
		

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Gari")
		{
			GamePlayPanelScript.fuelPanelCounter = 1;
			GamePlayPanelScript.activePanelfuel = true;
			GamePlayPanelScript.theFuelCounter = 0;
		}
	}







}
