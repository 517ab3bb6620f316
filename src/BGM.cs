/*
 * Shares this object's AudioSource through a static field so other scripts can reach the music.
 */
using UnityEngine;

public class BGM : MonoBehaviour 
{
	public static AudioSource Sound;
	public AudioSource Sound2;

	private void Start()
	{
        
        Sound2 = GetComponent<AudioSource>();
        Sound = Sound2;
        StartMusic();
	}
	
	public static void StartMusic()
	{
		// An unset BGM key reads as 0, so music plays by default.
		if(PlayerPrefs.GetInt("BGM")==0)
		{
			Sound.Play();
		}
		else 
		{
			Sound.Pause();
		}
	}
	
}
