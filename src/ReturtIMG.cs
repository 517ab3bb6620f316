/*
 * Shows a promo button and image: when online, two coroutines fetch a link text and a picture, the
 * button stays visible only if the fetched link differs from BiD and passes IsStoreLink, and GoTO
 * opens that link.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class ReturtIMG : MonoBehaviour

{
	public string Linq;
	public RawImage texture;
	public GameObject BTN;
	public string url1 = "http://promo.example/512.png";
	public string url2 = "http://promo.example/123.txt";
	public string BiD = "market://details?id=com.example.app";

	void Start()

	{
		if (Application.internetReachability != NetworkReachability.NotReachable)

		{
			StartCoroutine(GetURL(url2));
			StartCoroutine(GetPicture(url1));
		}

		else
		{
			BTN.SetActive (false);
		}

	}

	public void GoTO()
	{
		if (IsStoreLink(Linq))
		{
			Application.OpenURL(Linq);
		}
	}

	private bool IsStoreLink(string link)
	{
		Uri uri;
		Uri own;
		if (string.IsNullOrEmpty(link) || !Uri.TryCreate(link, UriKind.Absolute, out uri))
		{
			return false;
		}
		if (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp)
		{
			return true;
		}
		// Non-web links pass only when their scheme matches BiD's, e.g. "market".
		return Uri.TryCreate(BiD, UriKind.Absolute, out own) && uri.Scheme == own.Scheme;
	}

	IEnumerator GetURL(string url)

	{
		WWW www = new WWW(url);
		yield return www;

		Linq = www.text;

		// The button is hidden when the fetched link equals BiD itself.
		if (Linq == BiD)
		{
			BTN.SetActive (false);
		}
		else if (IsStoreLink(Linq))
		{
			BTN.SetActive (true);
		}
		else 
		{
			BTN.SetActive (false);
		}
	}

	IEnumerator GetPicture(string url)

	{
		WWW www = new WWW(url);
		yield return www;

		// If the download fails, the RawImage keeps its current texture.
		if (string.IsNullOrEmpty(www.error))
		{
			texture.texture = www.texture;
		}
	
	}
}
