/*
 * Turns Men that enter the trigger into zombies and turns zombies that leave it back into men;
 * both cases need a StickZombieOnOff on the other object.
 */
using UnityEngine;

public class ZombieTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Men")
		{
			other.gameObject.GetComponent<StickZombieOnOff>().isZombie = true;
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Zombie")
		{
			other.gameObject.GetComponent<StickZombieOnOff>().isZombie = false;
		}
	}
}
