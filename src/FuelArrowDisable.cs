/*
 * Hides the Arrow object when a "Gari"-tagged collider enters this trigger.
 */
using UnityEngine;

public class FuelArrowDisable : MonoBehaviour 
{
	public GameObject Arrow;

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Gari")
		{
			Arrow.SetActive (false);
		}
	}
}
