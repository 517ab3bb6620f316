/*
 * Walks the object through the local-space steps waypoints at speed units per second, restarting
 * at the first after the last.
 */
using UnityEngine;

public class Duhanie : MonoBehaviour 
{
	public Vector3[] steps;
	public int sCount;
	public float speed;
	
	void Update()
	{
		if(sCount < steps.Length)
		{
            float Step = speed * Time.deltaTime;
			transform.localPosition = Vector3.MoveTowards(transform.localPosition,steps[sCount],Step);
			if(transform.localPosition == steps[sCount])
			{
				sCount++;
			}
		}
		else 
		{
			sCount = 0;
		}
	}
}
