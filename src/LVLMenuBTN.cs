/*
 * Level-select button: levels numbered 1 or lower are open, and a later level unlocks when the
 * saved key for the previous level number equals 1; unlocked buttons hide the lock and set onLoad
 * so LoadMyLevel hands the scene name to the splash loader.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class LVLMenuBTN : MonoBehaviour 
{
public GameObject LuckBTN, TextUI;
public int myLevel;
public string Loadlevel;
	public bool onLoad;

	private void Start()
	{
		RefBTN();
	}
	public void LoadMyLevel()
	{
		if(onLoad == true)
		{
			SplashStartSceneScreen.loadScene = Loadlevel;
	        SplashStartSceneScreen.startTimer = true;
		}
        
    }
	public void RefBTN()
	{
		if(myLevel>1)
		{
			if(PlayerPrefs.GetInt((myLevel-1).ToString())==1)
			{
				LuckBTN.SetActive(false);
				TextUI.SetActive(true);
				onLoad = true;
			}
		    else
		    {
			    LuckBTN.SetActive(true);
				TextUI.SetActive(false);
		    }
		}
		else 
		{
			onLoad=true;
			LuckBTN.SetActive(false);
            TextUI.SetActive(true);
		}
	}
}
