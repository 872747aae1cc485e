/*
 * Awards points and writes a level-unlock flag to PlayerPrefs once a level is finished. Another
 * script sets the static Complete flag. The next Update reads the saved LevelNumber, stores the
 * next level's unlock key and adds a bonus that depends on the level to the total read at Start.
 * It then clears Complete, so one completion is rewarded once.
 */
using UnityEngine;

public class LevelUnlock : MonoBehaviour {

	/// <summary>
	/// Set true from outside (carScript sets it when the car reaches the drop zone) and reset here
	/// after the reward is written.
	/// </summary>
	public static bool Complete;
	int myPoints;

	void Start () {


		// Read once at Start; each bonus below is added to this snapshot, not to the total saved
		// at the moment of completion.
		myPoints = PlayerPrefs.GetInt ("Totalpoints");
	
	}
	
	// Update is called once per frame
	void Update () {


		if (Complete) {

			// Each branch stores the next level's number under that level's key. For example,
			// finishing level index 0 writes UnlockLevel2 = 2, which levelLock compares against to
			// hide its Lock2 overlay.
			if (PlayerPrefs.GetInt ("LevelNumber") == 0) {
				
				PlayerPrefs.SetInt ("UnlockLevel2", 2);

				PlayerPrefs.SetInt ("Totalpoints", myPoints + 100);

				LevelUnlock.Complete = false;



			}


			if (PlayerPrefs.GetInt ("LevelNumber") == 1)
			{

				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("Totalpoints", myPoints + 200);

				LevelUnlock.Complete = false;


			}


			if (PlayerPrefs.GetInt ("LevelNumber") == 2)
			{

				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("Totalpoints", myPoints + 400);

				LevelUnlock.Complete = false;


			}


			if (PlayerPrefs.GetInt ("LevelNumber") == 3)
			{

				PlayerPrefs.SetInt ("UnlockLevel5", 5);

				PlayerPrefs.SetInt ("Totalpoints", myPoints + 800);

				LevelUnlock.Complete = false;


			}


			if (PlayerPrefs.GetInt ("LevelNumber") == 4)
			{

				PlayerPrefs.SetInt ("UnlockLevel6", 6);

				PlayerPrefs.SetInt ("Totalpoints", myPoints + 1600);

				LevelUnlock.Complete = false;


			}


			if (PlayerPrefs.GetInt ("LevelNumber") == 5)
			{

				PlayerPrefs.SetInt ("UnlockLevel7", 7);

				PlayerPrefs.SetInt ("Totalpoints", myPoints + 2000);

				LevelUnlock.Complete = false;


			}


			if (PlayerPrefs.GetInt ("LevelNumber") == 6)
			{

				PlayerPrefs.SetInt ("UnlockLevel8", 8);
				PlayerPrefs.SetInt ("Totalpoints", myPoints + 2500);

				LevelUnlock.Complete = false;


			}



			if (PlayerPrefs.GetInt ("LevelNumber") == 7)
			{

				PlayerPrefs.SetInt ("UnlockLevel9", 9);

				PlayerPrefs.SetInt ("Totalpoints", myPoints + 3000);

				LevelUnlock.Complete = false;


			}


			if (PlayerPrefs.GetInt ("LevelNumber") == 8)
			{

				PlayerPrefs.SetInt ("UnlockLevel10", 10);

				PlayerPrefs.SetInt ("Totalpoints", myPoints + 4000);

				LevelUnlock.Complete = false;


			}


			// Index 9 only awards points; no further unlock key is written.
			if (PlayerPrefs.GetInt ("LevelNumber") == 9)
			{


				PlayerPrefs.SetInt ("Totalpoints", myPoints + 5000);

				LevelUnlock.Complete = false;


			}


		
		}
	
	}
}
