/*
 * Runs ReturtIMG against a local PromoServer that serves an image and a text link, with
 * Application.internetReachability set for each case. Promo steps frames, sleeping briefly when
 * online, until Linq and the texture are both set or 300 frames pass.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoTests
{
	static string server = PromoServer.Start();

	static ReturtIMG Promo(bool online, string own)
	{
		Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		Host.Load();
		var promo = Host.Add<ReturtIMG>();
		promo.BTN = new GameObject("button");
		promo.texture = promo.gameObject.AddComponent<RawImage>();
		promo.url1 = server + "promo.png";
		promo.url2 = server + "link.txt";
		// BiD is the game's own link. A served link equal to it keeps BTN hidden, and so does
		// being offline.
		promo.BiD = own;
		for (int i = 0; i < 300 && (promo.Linq == null || promo.texture.texture == null); i++)
		{
			Host.Frames(1);
			Thread.Sleep(online ? 5 : 0);
		}
		return promo;
	}

	[Theory]
	[InlineData(false, "market://details?id=com.example.app")]
	[InlineData(true, "market://details?id=com.example.other")]
	public void OfflineOrTheGamesOwnLinkKeepsTheButtonHidden(bool online, string own)
	{
		Assert.False(Promo(online, own).BTN.activeSelf);
	}

	[Fact]
	public void ForeignSchemeLinkKeepsTheButtonHiddenAndOpensNothing()
	{
		var promo = Promo(true, "https://example.com/app");
		Assert.False(promo.BTN.activeSelf);
		// GoTO prints nothing for this link, so it opens nothing.
		Assert.Equal("", Host.Output(promo.GoTO));
	}

	[Fact]
	public void StoreLinkShowsTheButtonAndOpensIt()
	{
		var promo = Promo(true, "market://details?id=com.example.app");
		Assert.True(promo.BTN.activeSelf);
		Assert.NotNull(promo.texture.texture);
		Assert.Contains("opens market://details?id=com.example.other", Host.Output(promo.GoTO));
	}
}
