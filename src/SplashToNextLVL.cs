/*
 * Starts counting when the scene loads, fades img to white after timeToSplash seconds, then loads
 * build index 1 two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SplashToNextLVL : MonoBehaviour
{
	public GameObject img;
	public float i;
	public float time;
	public float time2;
	public float timeToSplash;
	public bool startTimer = true;
	/// <summary>
	/// Set only by White, once the fade is complete.
	/// </summary>
	public bool startTimer2 = false;
	
	void Start () 
	{
	}

	void Update () 
	{
		if (startTimer == true)
		{
			time += 1 * Time.deltaTime;
			if (time > timeToSplash)
			{
				time = 0;
				img.SetActive(true);
				StartCoroutine(White());
				startTimer = false;
			}
		}
		if (startTimer2 == true)
		{
			time2 += 1 * Time.deltaTime;
			if (time2 > 2)
			{
				Application.LoadLevel(1);
			}
		}
	}

	IEnumerator White()
	{
		while(img.GetComponent<Image>().color.a < 1)
		{
			yield return new WaitForEndOfFrame();
			
			i = i + 0.02f;
			// With i starting at zero, alpha passes 0.99 on the 50th frame and starts the second
			// timer.
			img.GetComponent<Image>().color = new Color(255, 255, 255, i);
			
			if( img.GetComponent<Image>().color.a > 0.99f)
			{
				startTimer2 = true;
				break;
			}
		}
	}
}
