/*
 * Spawns one zombiePRB clone at this position about every five seconds.
 */
using UnityEngine;

public class SpawnerZombie : MonoBehaviour
{
	public Transform zombiePRB;
	public float i;

	void Update () 
	{
		i += 1*Time.deltaTime;
		if(i > 5)
		{
			Instantiate (zombiePRB, transform.position, Quaternion.identity);
			i = 0;
		}

	}
}
