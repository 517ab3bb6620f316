/*
 * Resets time scale and full music volume; BackTomenu loads build scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelMenu : MonoBehaviour 
{
    private void Start()
    {
        Time.timeScale = 1;
        BGM.Sound.volume = 1f;
    }
    public void BackTomenu()
    {
        SceneManager.LoadScene(1);
    }
}
