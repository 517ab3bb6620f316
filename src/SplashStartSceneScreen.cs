/*
 * Fades a black image in and then loads the scene named by loadScene. Another script must set
 * startTimer. After timeToSplash seconds the fade coroutine runs, and two seconds after the fade
 * ends the scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashStartSceneScreen : MonoBehaviour
{
	public static string loadScene;
	public GameObject img;
	public float i;
	public float time;
	public float time2;
	public float timeToSplash;
	public static bool startTimer;
	public static bool startTimer2;

	void Start ()
	{
		img.SetActive(false);
		startTimer = false;
		startTimer2 = false;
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
				StartCoroutine(Black());
				startTimer = false;
			}
		}
		if (startTimer2 == true)
		{
			time2 += 1 * Time.deltaTime;
			if (time2 > 2)
			{
				SceneManager.LoadScene (loadScene);
			}
		}
	}

	IEnumerator Black()
	{
		// Alpha rises by 0.02 per frame starting from i, so from zero it passes 0.99 on frame 50.
		while(img.GetComponent<Image>().color.a < 1)
		{
			yield return new WaitForEndOfFrame();
			
			i = i + 0.02f;
			img.GetComponent<Image>().color = new Color(0, 0, 0, i);
			
			if( img.GetComponent<Image>().color.a > 0.99f)
			{
				startTimer2 = true;
				break;
			}
		}
	}
}
