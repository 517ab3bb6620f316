/*
 * Moves an enemy in local space toward posXend, jumping back to posXstart on arrival; once another
 * script such as FireHIt sets isDead, it plays the death animation and destroys itself after about
 * one second.
 */
using UnityEngine;

public class EnemyWalk : MonoBehaviour 
{
	public Vector3 posXend;
	public Vector3 posXstart;
	public float speed;
	public bool isDead;
	public Animator anim;
	private float i;

	private void Start()
	{
		isDead = false;
		anim = GetComponentInChildren<Animator>();
    }

	void Update()
	{
		if(isDead == false)
		{
			float Step = speed * Time.deltaTime;
			transform.localPosition = Vector3.MoveTowards(transform.localPosition,posXend,Step);
			if(transform.localPosition == posXend)
			{
				transform.localPosition = posXstart;
			}
		}
		else 
		{
			anim.SetBool("isDead",true);
			i +=1*Time.deltaTime;
			if(i > 1)
			{
				Destroy(this.gameObject);
			}
		}
    }
}
