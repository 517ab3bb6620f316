/*
 * Shows either the stick or the zombie skin of a character, keeps its tag matching, and on death
 * plays the death animation and then destroys the object.
 */
using UnityEngine;

public class StickZombieOnOff : MonoBehaviour
{
	public GameObject StickSkin;
	public GameObject ZombieSkin;
	public bool isZombie;
	public bool isDead;
	public Animator anim;
	float i;
	
	void Start () 
	{
		ZombieSkin.SetActive(false);
		StickSkin.SetActive(true);
		isDead = false;
	}

	void Update () 
	{
		if(isDead == true)
		{
			anim.SetBool("isDead", true);
			i += 1*Time.deltaTime;
			if(i > 1)
			{
				Destroy(gameObject);
			}
		}

		// Runs every frame, so when ZombieTrigger flips isZombie, the skin, tag and animator
		// change on the next Update.
		if(isZombie == true)
		{
			ZombieSkin.SetActive(true);
			StickSkin.SetActive(false);
			gameObject.tag = "Zombie";
			anim = ZombieSkin.GetComponentInChildren<Animator>();

		}
		else
		{
			ZombieSkin.SetActive(false);
			StickSkin.SetActive(true);
			gameObject.tag = "Men";
			anim = StickSkin.GetComponentInChildren<Animator>();
		}
	}
}
