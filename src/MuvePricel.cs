/*
 * Drags the object with one finger: a touch that begins over a 2D collider tagged Pricel claims
 * that finger, the object follows its world position keeping its own z, and the claim ends when
 * that touch ends or is cancelled.
 */
using UnityEngine;

public class MuvePricel : MonoBehaviour 
{
	public bool isMove,onmove, dragging;
	/// <summary>
	/// A value of -1 means no finger holds the drag.
	/// </summary>
	public int finId = -1;

	void Update()
	{
		foreach (Touch t in Input.touches)
        {
            Vector2 TouchPoint = Camera.main.ScreenToWorldPoint(t.position);
            if ((t.phase == TouchPhase.Began) && finId == -1)
            {
                RaycastHit2D hit = Physics2D.Raycast(TouchPoint, Vector2.zero);
                if (hit.collider != null && hit.collider.tag == "Pricel")
                {
                    finId = t.fingerId;
                    dragging = true;
                }
              }

			if(dragging && finId == t.fingerId)
      		{ 
      			gameObject.transform.position = new Vector3(TouchPoint.x, TouchPoint.y, gameObject.transform.position.z);
      		}	
      		if(dragging && finId == t.fingerId)
			{
				if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
				{
					dragging = false;
					finId = -1;
				}
			}
      }
	}
}
