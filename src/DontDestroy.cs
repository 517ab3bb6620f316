/*
 * Spawns the Sounds prefab at the origin and keeps that copy alive across scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour 
{
	public GameObject Sounds;

	private void Start()
	{
        var music = Instantiate(Sounds, Vector3.zero, Quaternion.identity);
        DontDestroyOnLoad(music);
    }
}
