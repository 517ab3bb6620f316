/*
 * Main menu logic: sets normal time, saves a language flag, syncs the sound-off indicator with the
 * saved BGM setting, and handles buttons for music, store and video links, an exit confirmation
 * panel and starting play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour 
{
	public GameObject BTNOffSound, PanelExit;
	
	private void Start() 
    {
        Time.timeScale = 1;
        // Stores 0 for a Russian system language and 1 for any other.
        if (Application.systemLanguage.ToString() == "Russian")
        {
            PlayerPrefs.SetInt("language",0);
        }
        else 
        {
            PlayerPrefs.SetInt("language",1);
        }
		PanelExit.SetActive(false);
		if(PlayerPrefs.GetInt("BGM")==1)
		{
			BTNOffSound.SetActive(true);
		}
		else 
		{
			BTNOffSound.SetActive(false);
		}
        BGM.Sound.volume = 1f;
    }

	private void Update()
	{
    }
	
	/// <summary>
	/// Flips the saved BGM flag and its indicator, then StartMusic plays or pauses the music to
	/// match.
	/// </summary>
	public void BGMOnOff()
	{
		if(PlayerPrefs.GetInt("BGM") == 1)
		{
			PlayerPrefs.SetInt("BGM", 0);
			BTNOffSound.SetActive(false);
			BGM.StartMusic();
		}
		else 
		{
			PlayerPrefs.SetInt("BGM", 1);
			BTNOffSound.SetActive(true);
			BGM.StartMusic();
		}
	}
	public void ADSBTN()
	{
        Application.OpenURL("market://details?id=com.example.shooter");
	}
    public void ADSBTN2()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }
    public void QuitGame()
	{
		PanelExit.SetActive(true);
	}
	public void QuitYes()
	{
		Application.Quit();
	}
	public void QuitNo()
	{
		PanelExit.SetActive(false);
	}
	public void PlayGame()
	{
        SceneManager.LoadScene(2);
	}
}
