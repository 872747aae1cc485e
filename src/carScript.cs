/*
 * Runs a passenger pick-up and drop-off level for the player's vehicle. The passPick trigger
 * freezes the car, switches to an animation camera and opens the door while the waiting passengers
 * walk over. It then removes them and starts the timer. The PassDrop trigger spawns three
 * passenger prefabs that walk to cube7, then raises the complete panel and LevelUnlock.Complete.
 * Each frame Update steps the walkers toward tagged marker objects. Counters bumped when the
 * tagged passengers touch this collider choose each path stage. Static flags are shared with
 * personMove, Fuel, GamePlayPanelScript and Carhandle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using EasyRoads3D;


public class carScript : MonoBehaviour {

	public GameObject Person1Prefab,Person2Prefab,FemalePrefab;
	GameObject person1GO,person2GO,person3GO; 
	/// <summary>
	/// Walking speed in units per second; Update turns it into step, the distance per frame for
	/// every MoveTowards call (at 60 fps, 2.5 / 60 ≈ 0.042 units).
	/// </summary>
	float speed = 2.5f;
	float step ;

	public GameObject CarDoor;

	public GameObject AnimiCam;
	GameObject RccCam;

	/// <summary>
	/// Set in turn by the PassDrop coroutine; once one is true, Update walks the matching spawned
	/// passenger toward cube7 every frame.
	/// </summary>
	public static bool DropPerson1;
	public static bool DropPerson2;
	public static bool DropPerson3;

	/// <summary>
	/// Static so personMove can stop this passenger's animation when it touches a banda2 trigger.
	/// </summary>
	public static GameObject person2;
	GameObject DoorGari,person1,person3;
	GameObject cube1,cube2,cube3,cube4,cube5,cube6;
	public GameObject cube7;
	bool moveThePerson;
	bool moveOtherPerson;

	/// <summary>
	/// banda1counter chooses person1's path stage in movingPerson1; banda2counter chooses the
	/// stages of person2 and person3 in movingPerson2.
	/// </summary>
	int banda1counter;
	int banda2counter;

	/// <summary>
	/// passPickCounter lets the pick-up sequence run once. passDropCounter becomes 1 only when
	/// pick-up ends, so drop-off needs a finished pick-up and also runs once.
	/// </summary>
	int passPickCounter;
	int passDropCounter;

	/// <summary>
	/// True from the end of pick-up until drop-off begins.
	/// </summary>
	public static bool startTheTime;

	public GameObject DropCamera2;




	void Start()
	{


		passPickCounter = 0;
		passDropCounter = 0;
		banda1counter = 0;
		banda2counter = 0;

		// Update uses the cube markers, so they must be found here before the first frame.
		findObjects ();

		// Static fields keep their values across scene loads, so each run resets the shared flags
		// here.
		personMove.twoPersonMove = false;



		startTheTime = false;
		DropCamera2.SetActive (false);


		person1 = GameObject.FindGameObjectWithTag ("banda1");
		person2 = GameObject.FindGameObjectWithTag ("banda2");
		person3 = GameObject.FindGameObjectWithTag ("banda3");


		// The passengers stand still until the pick-up sequence enables their animations; any of
		// them may be absent from the scene.
		if (person1 != null) {
			person1.GetComponent<Animation> ().enabled = false;
		}
		if(person2 != null) {
			person2.GetComponent<Animation> ().enabled = false;
		}
		if (person3 != null) {
			person3.GetComponent<Animation> ().enabled = false;
		}



		DropPerson1 = false;
		DropPerson2 = false;
		DropPerson3 = false;

		cube7.SetActive (false);



	}

	void Update()
	{

		step = speed * Time.deltaTime;




		movingPerson1 ();
		movingPerson2 ();



		// Fuel.fuelIsEmpty acts as a state code: 1 freezes the car and offers the video button. At
		// 3 the car is released and the code moves to 4, so the release runs once.
		if ( Fuel.fuelIsEmpty == 1 )
		{
			GamePlayPanelScript.videoButtonActive = true;
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll ;
		}
		if ( Fuel.fuelIsEmpty == 3 )
		{
			GamePlayPanelScript.videoButtonActive = false;
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			Fuel.fuelIsEmpty = 4 ;
		}




		if (DropPerson1) {




			if (person1 != null) {
				person1GO.transform.LookAt (cube7.transform);
			}
			person1GO.GetComponent<Animation> ().enabled = true;
			person1GO.transform.position = Vector3.MoveTowards (person1GO.transform.position, cube7.transform.position, step);

		}



		if (DropPerson2) {


			if (person2 != null) {
				person2GO.transform.LookAt (cube7.transform);
			}
			person2GO.GetComponent<Animation> ().enabled = true;
			person2GO.transform.position = Vector3.MoveTowards (person2GO.transform.position, cube7.transform.position, step);

		}



		if (DropPerson3) {

			if (person3 != null) {
				person3GO.transform.LookAt (cube7.transform);
			}
			person3GO.GetComponent<Animation> ().enabled = true;
			person3GO.transform.position = Vector3.MoveTowards (person3GO.transform.position, cube7.transform.position, step);

		}





		if (personMove.secondPersonAnimate)
		{
			if (banda2counter == 0) {
				if (person2 != null) {
					person2.GetComponent<Animation> ().enabled = false;
				} }

		}


		// While banda2counter is 0, meaning person2 has not yet touched the car, person2 walks to
		// cube6 and person3 to cube1 once personMove has set twoPersonMove.
		if (personMove.twoPersonMove)
		{


			if (banda2counter == 0) {
				
			if (person3 != null && person2 != null) {
					if(person2 != null){
				person2.transform.position = Vector3.MoveTowards (person2.transform.position, cube6.transform.position, step);
					}
				person2.GetComponent<Animation> ().enabled = true;

						if(person3 != null){
							person3.GetComponent<Animation> ().enabled = true;
						}
				person3.transform.position = Vector3.MoveTowards (person3.transform.position, cube1.transform.position, step);
				
			} }

		}	

	}





	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below pause only this
	/// sequence; Update keeps moving passengers in the meantime.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{









		if (col.gameObject.tag == "passPick") {
			
			if (passPickCounter == 0) {
				AnimiCam.SetActive (true);
				RccCam.SetActive (false);

				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;

				if (person1 != null) {
					person1.GetComponent<Animation> ().enabled = true;
				}
				if (person2 != null) {
					person2.GetComponent<Animation> ().enabled = true;
				}

				DoorGari.GetComponent<Animator> ().enabled = true;

				// Lets movingPerson1 start walking the passengers toward the car markers.
				moveThePerson = true;

				yield return new WaitForSeconds (2f);

				if (person2 != null) {
					person2.GetComponent<Animation> ().enabled = false;
				}

				// Pick-up lasts 14 seconds in all (2 + 12); the passenger objects are destroyed
				// only if all three still exist.
				yield return new WaitForSeconds (12f);

				if (person1 != null) {
					person1.GetComponent<Animation> ().enabled = false;
				}
				if (person2 != null) {
					person2.GetComponent<Animation> ().enabled = false;
				}
				if (person3 != null) {
					person3.GetComponent<Animation> ().enabled = false;
				}

				if (person3 != null && person2 != null && person1 != null) {
					person1.GetComponent<Animation> ().enabled = false;
					person2.GetComponent<Animation> ().enabled = false;
					person3.GetComponent<Animation> ().enabled = false;


					Destroy (person1);
					Destroy (person2);
					Destroy (person3);
				}

					
				// Control returns to the driver: the driving camera comes back, the drop target
				// cube7 appears and the car is unfrozen.
				RccCam.SetActive (true);
				AnimiCam.SetActive (false);

				cube7.SetActive (true);

				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;

				DoorGari.GetComponent<Animator> ().enabled = false;
				passPickCounter++;
				// Arms the PassDrop branch below.
				passDropCounter = 1;
				startTheTime = true;

			}
			
		}

		if (col.gameObject.tag == "PassDrop") {

			if (passDropCounter == 1) {
				
				DropCamera2.SetActive (true);
				RccCam.SetActive (false);

				GamePlayPanelScript.activePrizeText = true;


				startTheTime = false;
				// LevelUnlock writes the unlock key and bonus on its next Update.
				LevelUnlock.Complete = true;

				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll ;

				DoorGari.GetComponent<Animator> ().enabled = true;

				// Counted from entering the zone, the passengers spawn at cube2, cube3 and cube4
				// and start walking at 1, 3 and 5 seconds; the complete panel appears at 7
				// seconds.
				person1GO = Instantiate (Person1Prefab, cube2.transform.position, cube7.transform.localRotation);
				person1GO.transform.LookAt (cube7.transform);
				yield return new WaitForSeconds (1f);
				DropPerson1 = true;

				yield return new WaitForSeconds (2f);

				person2GO = Instantiate (Person2Prefab, cube3.transform.position, cube7.transform.localRotation);
				person2GO.transform.LookAt (cube7.transform);
				DropPerson2 = true;

				yield return new WaitForSeconds (2f);

				person3GO = Instantiate (FemalePrefab, cube4.transform.position, cube7.transform.localRotation);
				person3GO.transform.LookAt (cube7.transform);
				DropPerson3 = true;

				yield return new WaitForSeconds (2f);


				GamePlayPanelScript.activeCompletePanel = true;
				passDropCounter++;
				GamePlayPanelScript.activePrizeText = false;

			} 


		}



		if (col.gameObject.tag == "GameOverCube") {

			Carhandle.activeFailPanel = true;
		
		}


		if (col.gameObject.tag == "banda1") {
			banda1counter++;
		}

		if (col.gameObject.tag == "banda2") {
			banda2counter+=1;
		}
			
		// A banda3 touch advances banda2counter only from stage 1 or 2, so it cannot start the
		// sequence or push it past 3; every banda2 touch adds one.
		if (col.gameObject.tag == "banda3") {

			if (banda2counter == 1) {
				banda2counter += 1;
			
			} else if (banda2counter == 2) {
				banda2counter += 1;
			} 

		}	
			
	}


	/// <summary>
	/// FindGameObjectWithTag returns a single active object per tag, or null, so each marker tag
	/// should mark one object.
	/// </summary>
	public void findObjects(){


		cube1 = GameObject.FindGameObjectWithTag ("carMove1");
		cube2 = GameObject.FindGameObjectWithTag ("carMove2");
		cube3 = GameObject.FindGameObjectWithTag ("carMove3");
		cube4 = GameObject.FindGameObjectWithTag ("carMove4");

		cube5 = GameObject.FindGameObjectWithTag ("person2Move");
		cube6 = GameObject.FindGameObjectWithTag ("malePerson2");

		DoorGari = GameObject.FindGameObjectWithTag ("CarDoor");

		RccCam = GameObject.FindGameObjectWithTag ("MainCamera");

	}





	void movingPerson1()

	{
	
		
		// Does nothing unless all three original passengers exist, so it stops once pick-up
		// destroys them.
		if (person1 != null && person2 != null && person3 != null) {

		
		if (moveThePerson)
		{
			// At stage 0 person1 walks to cube1 while person2 walks to cube5 and then turns to
			// face cube6. Each banda1 touch moves person1 on to the next marker, up to cube4 at
			// stage 3.
			if(banda1counter == 0){
				
				person1.transform.LookAt (cube1.transform);
				person1.transform.position = Vector3.MoveTowards (person1.transform.position, cube1.transform.position, step);
				person3.transform.LookAt (cube1.transform);

				person2.GetComponent<Animation> ().enabled = true;
				person2.transform.LookAt (cube5.transform);
				person2.transform.position = Vector3.MoveTowards (person2.transform.position, cube5.transform.position, step);
				person2.transform.LookAt (cube6.transform);
			


			}


			if(banda1counter == 1){
				person1.transform.LookAt (cube2.transform);
				person1.transform.position = Vector3.MoveTowards (person1.transform.position, cube2.transform.position, step);

			}


			if(banda1counter == 2){
				person1.transform.LookAt (cube3.transform);
				person1.transform.position = Vector3.MoveTowards (person1.transform.position, cube3.transform.position, step);
			}

			if(banda1counter == 3){
				person1.transform.LookAt (cube4.transform);
				person1.transform.position = Vector3.MoveTowards (person1.transform.position, cube4.transform.position, step);
			}



		}
	
		} 

	}






	/// <summary>
	/// Moves person2 and person3 along the markers by banda2counter stage; each stage lasts until
	/// the next banda2 or banda3 trigger, the last one until person2 reaches cube4.
	/// </summary>
	void movingPerson2()
	{

		
		
		if (person1 != null && person2 != null && person3 != null)
		{
			if(personMove.twoPersonMove){

				// At stages 1 and 2 person3 moves on to cube2 and cube3 while person2 stays
				// unanimated. At stage 3 both move, and stages 4 to 6 carry person2 through cube2,
				// cube3 and cube4.
				if(banda2counter == 1){
					person2.GetComponent<Animation> ().enabled = false;
					person3.GetComponent<Animation> ().enabled = true;

					person3.transform.LookAt (cube2.transform);
					person3.transform.position = Vector3.MoveTowards (person3.transform.position, cube2.transform.position, step);
				}


				if(banda2counter == 2){
					person2.GetComponent<Animation> ().enabled = false;

					person3.transform.LookAt (cube3.transform);
					person3.transform.position = Vector3.MoveTowards (person3.transform.position, cube3.transform.position, step);
				}

				if(banda2counter == 3){
					person2.GetComponent<Animation> ().enabled = true;

					person2.transform.LookAt (cube1.transform);
					person2.transform.position = Vector3.MoveTowards (person2.transform.position, cube1.transform.position, step);

					person3.transform.LookAt (cube4.transform);
					person3.transform.position = Vector3.MoveTowards (person3.transform.position, cube4.transform.position, step);
				}

				if(banda2counter == 4){
					person2.transform.LookAt (cube2.transform);
					person2.transform.position = Vector3.MoveTowards (person2.transform.position, cube2.transform.position, step);

				}


				if(banda2counter == 5){
					person2.transform.LookAt (cube3.transform);
					person2.transform.position = Vector3.MoveTowards (person2.transform.position, cube3.transform.position, step);

				}

				if(banda2counter == 6){
					person2.transform.LookAt (cube4.transform);
					person2.transform.position = Vector3.MoveTowards (person2.transform.position, cube4.transform.position, step);
				}


			}





		}



	}






}
