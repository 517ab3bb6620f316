/*
 * Replaces each kill: when LVL's ZombieCount2 falls below the remembered count, spawns a random
 * one of the first four prefabs at the same-index spawner, then remembers the new count.
 */
using UnityEngine;

public class LvlSpawnerZombieForTime : MonoBehaviour 
{
	public GameObject[] Spawner;
	public Transform[] ZombieMan;
	public int AllZombieCount;
	private int r;

	private void Start()
	{
		AllZombieCount = GetComponent<LVL>().ZombieCount2;
	}
	private void FixedUpdate()
	{
		if(AllZombieCount > GetComponent<LVL>().ZombieCount2)
		{
			r = Random.Range(0,4);
			Instantiate(ZombieMan[r], Spawner[r].transform.position, Quaternion.identity);
			AllZombieCount = GetComponent<LVL>().ZombieCount2;
		}
	}
}
