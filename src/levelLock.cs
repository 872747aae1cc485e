/*
 * Hides the lock overlays on the level-select screen for levels whose unlock key has been saved.
 * Every frame it reads UnlockLevel2 through UnlockLevel10 from PlayerPrefs and deactivates the
 * matching Lock object when the stored value equals the level number, as LevelUnlock writes it.
 */
using UnityEngine;

public class levelLock : MonoBehaviour {
	public GameObject Lock2;public GameObject Lock3;public GameObject Lock4;public GameObject Lock5;public GameObject Lock6;public GameObject Lock7;public GameObject Lock8;
	public GameObject Lock9;public GameObject Lock10;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

		// Missing keys read as 0, so a level that was never unlocked keeps its lock.
		if (PlayerPrefs.GetInt ("UnlockLevel2") == 2) {

			Lock2.SetActive (false);


		}



		if (PlayerPrefs.GetInt ("UnlockLevel3") == 3) {

			Lock3.SetActive (false);


		}



		if (PlayerPrefs.GetInt ("UnlockLevel4") == 4) {

			Lock4.SetActive (false);

		}



		if (PlayerPrefs.GetInt ("UnlockLevel5") == 5) {


			Lock5.SetActive (false);


		}



		if (PlayerPrefs.GetInt ("UnlockLevel6") == 6) {

			Lock6.SetActive (false);

		}



		if (PlayerPrefs.GetInt ("UnlockLevel7") == 7) {

			Lock7.SetActive (false);

		}

		if (PlayerPrefs.GetInt ("UnlockLevel8") == 8) {


			Lock8.SetActive (false);


		}

		if (PlayerPrefs.GetInt ("UnlockLevel9") == 9) {

			Lock9.SetActive (false);

		}

		if (PlayerPrefs.GetInt ("UnlockLevel10") == 10) {

			Lock10.SetActive (false);

		}
	
	}
}
