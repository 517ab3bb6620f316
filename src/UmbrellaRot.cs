/*
 * Spins this object about its negative z axis at 100 degrees per second.
 */
using UnityEngine;

public class UmbrellaRot : MonoBehaviour {


	void Start () 
	{
	}

	void Update () 
	{
		transform.Rotate(-Vector3.forward * Time.deltaTime * 100);
	}
}
