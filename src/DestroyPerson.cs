/*
 * When a collider tagged banda1, banda2 or banda3 enters this trigger, the script clears the
 * matching carScript drop flag and destroys the object that the latest Update found with that tag.
 */
using UnityEngine;

public class DestroyPerson : MonoBehaviour 
{
	private GameObject Banda;
	private GameObject Banda2;
	private GameObject Banda3;
	void Start () 
	{
		
	}
	

	void Update () 
	{
		Banda = GameObject.FindGameObjectWithTag ("banda1");
		Banda2 = GameObject.FindGameObjectWithTag ("banda2");
		Banda3 = GameObject.FindGameObjectWithTag ("banda3");
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "banda1")
		{
			carScript.DropPerson1 = false;
			// The destroyed object is the first one found with the tag, which need not be the
			// collider itself.
			Destroy(Banda);
		}
		if(other.gameObject.tag == "banda2")
		{
			carScript.DropPerson2 = false;
			Destroy (Banda2);
		}
		if(other.gameObject.tag == "banda3")
		{
			carScript.DropPerson3 = false;
			Destroy (Banda3);
		}
	}
}
