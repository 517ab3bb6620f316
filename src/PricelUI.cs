/*
 * On each touch that begins over a 3D collider tagged Pricel within 100 units, moves this object
 * to the touch's world x and y at z 0; it jumps there rather than following the finger.
 */
using UnityEngine;

public class PricelUI : MonoBehaviour
{
	void Start()
	{
		
	}
	void Update()
    {
		foreach (Touch t in Input.touches)
        {
          if (t.phase == TouchPhase.Began) 
          {
              Ray ray = Camera.main.ScreenPointToRay(t.position);
              Vector2 TouchPoint = Camera.main.ScreenToWorldPoint(t.position);
              RaycastHit hit = new RaycastHit();
              if (Physics.Raycast(ray, out hit, 100f))
              {
                  if (hit.collider.gameObject.tag == "Pricel")
                  {
                      gameObject.transform.position = new Vector3(TouchPoint.x, TouchPoint.y, 0);
                  }
              }
          }
      }
	}
}
