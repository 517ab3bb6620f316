/*
 * Spawns the MenPRB prefab at this position each time more than nine seconds of scaled time pass.
 */
using UnityEngine;

public class SpawnerMwn : MonoBehaviour 
{
	public Transform MenPRB;
	public float i;

	private void Update()
	{
		i +=1*Time.deltaTime;

		if(i>9)
		{
			Instantiate(MenPRB, transform.position, Quaternion.identity);
			i =0;
		}
	}
}
