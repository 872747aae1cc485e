/*
 * On touching a banda2 trigger, stops carScript.person2's animation. After 2.5 seconds it sets
 * twoPersonMove, which carScript polls to move person2 and person3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class personMove : MonoBehaviour {

	// Use this for initialization

	public static bool secondPersonAnimate;
	public static bool twoPersonMove;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
				
	}


	public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "banda2") {

			carScript.person2.GetComponent<Animation> ().enabled = false;


			secondPersonAnimate = true;

			yield return new WaitForSeconds (2.5f);

			twoPersonMove = true;
		} 





	}


}
