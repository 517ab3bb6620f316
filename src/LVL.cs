/*
 * Runs one level. Start freezes time, copies the inspector counts into the static counters that
 * shooting scripts lower, and shows the start panel. While the game is not stopped, Update
 * refreshes the zombie label and ends the level with the lose panel if any person is lost, the win
 * panel at zero zombies, or the time-out panel when a timed level's countdown ends. Button
 * handlers switch panels, time scale and scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class LVL : MonoBehaviour 
{
    public static int ZombieCount, PeopleCount;
	public int ZombieCount2, PeopleCount2, MyLVL;
    public bool isGameStop, IsTimeLVL, isStartGame;
    public Text zCountText, TimeC;
    public float timeCounter;

    public GameObject Pricel, PanelStart, PanelMain, PanelWin, PanelLose, PanelLoseTime, PanelPause;
    
	private void Start()
	{
		Time.timeScale = 0;
		ZombieCount = ZombieCount2;
		PeopleCount = PeopleCount2;
        zCountText.text = ZombieCount.ToString();
        Reset();
        PanelStart.SetActive(true);
        isStartGame = false;
    }

    /// <summary>
    /// Hides each panel and the crosshair object so callers can enable just the one they need;
    /// PanelLoseTime is touched only on timed levels.
    /// </summary>
    public void Reset()
    {
        Pricel.SetActive(false);
        PanelStart.SetActive(false);
        PanelWin.SetActive(false);
        PanelLose.SetActive(false);
        if (IsTimeLVL)
        {
            PanelLoseTime.SetActive(false);
        }
        PanelPause.SetActive(false);
        PanelMain.SetActive(false);
    }
    private void Update()
    {
        if (isGameStop == false)
        {
            zCountText.text = ZombieCount.ToString();
            // The spawner scripts compare against ZombieCount2, so each kill seen here lets them
            // spawn one replacement.
            ZombieCount2 = ZombieCount;
            if (PeopleCount < PeopleCount2)
            {
                Reset();
                PanelLose.SetActive(true);
                isGameStop = true;
            }
            if (ZombieCount == 0)
            {
                Reset();
                PanelWin.SetActive(true);
                isGameStop = true;
            }
            if (IsTimeLVL == true)
            {
				if(isStartGame)
				{
					if(timeCounter > 0.1f)
					{
						timeCounter -= 1*Time.deltaTime;
						TimeC.text = "Time:" + ((int)timeCounter).ToString();
					}	
				}
                // Example: timeCounter 30 shows Time:29 after one second; once it falls below 1,
                // the cast gives 0 and the level is lost on time.
                if((int)timeCounter < 1)
                {
                    Reset();
                    PanelLoseTime.SetActive(true);
                    isGameStop = true;
                }
            }
        }
    }
	public void StartGame()
	{
        Time.timeScale = 1;
        Reset();
        PanelMain.SetActive(true);
		Pricel.SetActive(true);
		isStartGame = true;
	}
	public void Restart()
	{
        SceneManager.LoadScene(Application.loadedLevelName); 
	}
	public void WinGotoMenu()
	{
		// Saves this level as won under its number as key, which LVLMenuBTN reads to unlock the
		// next level.
		PlayerPrefs.SetInt(MyLVL.ToString(), 1);
        SceneManager.LoadScene("LevelMenu");
        Appodeal.show(Appodeal.INTERSTITIAL);
    }
	public void LoseGotoMenu()
	{
        SceneManager.LoadScene("LevelMenu");
        Appodeal.show(Appodeal.INTERSTITIAL);
    }
	public void Pause()
	{
		Reset();
        PanelPause.SetActive(true);
        Time.timeScale = 0;
	}
	public void PauseYes()
	{
        Time.timeScale = 1;
        SceneManager.LoadScene("LevelMenu");
    }
	public void PuaseNo()
	{
        Reset();
        PanelMain.SetActive(true);
        Pricel.SetActive(true);
        Time.timeScale = 1;
	}
}
