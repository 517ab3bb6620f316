// Stand-in for the Google Analytics v3 plug-in: prints what it would send.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession()
	{
		Console.WriteLine("Analytics session starts");
	}

	public void LogScreen(string title)
	{
		Console.WriteLine("Analytics screen " + title);
	}
}
