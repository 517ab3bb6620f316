/*
 * Plays the day or night clip depending on isDay and turns background music down to 0.1 volume.
 */
using UnityEngine;

public class SoundStreet : MonoBehaviour 
{
public bool isDay;
public AudioSource aud;
public AudioClip day, night;

	private void Start()
	{
		aud = GetComponent<AudioSource>();
		if(isDay == true )
		{
			aud.clip = day;
		}
		else 
		{
            aud.clip = night;
        }
        aud.Play();
        BGM.Sound.volume = 0.1f;
    }
}
