/*
 * Spawns the car chosen in the "selectCar" PlayerPrefs key (1, 2 or 3, defaulting to 1 when unset)
 * at the cube's position and rotation; any other value spawns nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoad : MonoBehaviour 
{
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject cube;

	void Start () 
	{
		if(PlayerPrefs.GetInt("selectCar", 1) == 1)
		{
			Instantiate (Car1.transform, cube.transform.position, cube.transform.rotation);
		}
		else if (PlayerPrefs.GetInt("selectCar") == 2)
		{
			Instantiate (Car2.transform, cube.transform.position, cube.transform.rotation);
		}

		else if (PlayerPrefs.GetInt("selectCar") == 3)
		{
			Instantiate (Car3.transform, cube.transform.position, cube.transform.rotation);
		}
	}
	
	void Update () 
	{
			
	}
}
