using UnityEngine;

public class DontDestroy : MonoBehaviour 
{
	public GameObject Sounds;

	private void Start()
	{
        var music = Instantiate(Sounds, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        // Kept across scene loads so music continues between scenes.
        DontDestroyOnLoad(music);
    }
}
