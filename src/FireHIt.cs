/*
 * Fires a shot: plays a sound, casts a 100-unit ray along world forward rather than the object's
 * facing, marks a struck zombie or person dead and lowers the matching static count in LVL, then
 * Update blocks further shots for 1.5 seconds of scaled time.
 */
using UnityEngine;

public class FireHIt : MonoBehaviour 
{
    public AudioSource aud, aud2;
    public bool onShoot = true;
    float i;

    public void Fire()
    {
        if(onShoot)
        {
            aud.Play();
            RaycastHit hit;
            if (Physics.Raycast(transform.position, Vector3.forward, out hit, 100.0F))
            {
                if (hit.collider.tag == "Zombie")
                {
                    hit.collider.gameObject.GetComponent<EnemyWalk>().isDead = true;
                    hit.collider.gameObject.GetComponent<StickZombieOnOff>().isDead = true;
                    LVL.ZombieCount--;
                }
                if (hit.collider.tag == "Men")
                {
                    hit.collider.gameObject.GetComponent<EnemyWalk>().isDead = true;
                    LVL.PeopleCount--;
                }
            }
            // The cooldown starts whether or not anything was hit, and aud2 plays only while aud
            // is enabled.
            onShoot = false;
            if (aud.enabled)
            {
                Rechange();
            }
        }
        
    }
	private void Update()
	{
		if(onShoot ==false)
		{
			i +=1*Time.deltaTime;
			if (i > 1.5f)
			{
				onShoot = true;
				i = 0 ;
			}
		}
	}
	private void Rechange() 
    {
        aud2.Play();
    }
}
