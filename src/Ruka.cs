/*
 * Slides the object in local space toward EndPos at speed units per second, snapping back to
 * StartPos on arrival.
 */
using UnityEngine;

public class Ruka : MonoBehaviour 
{
public Vector3 StartPos, EndPos;
public float speed;

	void Update()
	{
        float Step = speed * Time.deltaTime;
		transform.localPosition = Vector3.MoveTowards(transform.localPosition,EndPos,Step);
		if(transform.localPosition == EndPos)
		{
			transform.localPosition = StartPos;
		}
	}
}
