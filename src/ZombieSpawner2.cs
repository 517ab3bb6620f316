/*
 * Spawns a random one of the first four zombie prefabs at the same-index spawner whenever LVL's
 * ZombieCount2 drops, and sets the clone's posXend.y to 0 so its walk target has zero height.
 */
using UnityEngine;

public class ZombieSpawner2 : MonoBehaviour 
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
		Transform clone = Instantiate(ZombieMan[r], Spawner[r].transform.position, Quaternion.identity);
        clone.GetComponent<EnemyWalk>().posXend.y = 0f;
		AllZombieCount = GetComponent<LVL>().ZombieCount2;
		}
	}
}
