/*
 * Sets a Text to RusText when the saved language is 0, otherwise to EngText.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLanguage : MonoBehaviour {
	private Text text;
	public string RusText;
	public string EngText;

	void Start () 
	{
		text = GetComponent<Text>();
		if(PlayerPrefs.GetInt("language") == 0)
		{
			text.text = RusText;
		}
		else
		{
			text.text = EngText;
		}
	}
	/// <summary>
	/// Checked again on each physics step, so a language change shows without reloading.
	/// </summary>
	void FixedUpdate()
	{
		if(PlayerPrefs.GetInt("language") == 0)
		{
			text.text = RusText;
		}
		else
		{
			text.text = EngText;
		}
	}
}
