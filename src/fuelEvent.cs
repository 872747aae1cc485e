using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Touch handlers: fuel is used only while the pedal is held.
/// </summary>
public class fuelEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		


	}

	public void decreaseFuel()
	{
		Fuel.keyPressed = true;

	}

	public void stopFuelDecrement()
	{

		Fuel.keyPressed = false;	
		
	}


}
