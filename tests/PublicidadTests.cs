/*
 * Checks the ad, banner and share calls the game makes by counting exact lines in the host's log,
 * built on Juego's plugin prefix. Ad callbacks are driven by sending messages to the AdMob and
 * tapJoy objects. Num_Interst and Interstitials on the GlobalPublicidad singleton are read or set
 * directly between commands.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Interstitials, banners, Tapjoy and sharing.</summary>
public class PublicidadTests : Juego {

	static string Banner(string tamano) {
		return Plugin + "createBannerView(com.unity3d.player.UnityPlayer.currentActivity, ad-unit-id, " + tamano + ", CENTER_HORIZONTAL, BOTTOM)";
	}

	[Fact]
	public void InterstitialAskedBeforeItLoadsShowsWhenItArrives() {
		Nivel(1, "key Escape");
		Assert.Equal(1, Veces(Plugin + "createInterstitialView(com.unity3d.player.UnityPlayer.currentActivity, ad-unit-id)"));
		Assert.True(O("Loading").GetComponent<Renderer>().enabled);
		Assert.Equal(0, Veces(Plugin + "showInterstitialView()"));
		// The show call waits for OnAdLoaded while the loading renderer stays on. A load arriving
		// after the ad opened makes a second request but no second show.
		Jugar("send AdMob OnAdLoaded");
		Assert.Equal(1, Veces(Plugin + "showInterstitialView()"));
		Assert.False(O("Loading").GetComponent<Renderer>().enabled);
		Jugar("send AdMob OnAdOpened", "send AdMob OnAdLoaded");
		Assert.Equal(2, Veces(Plugin + "requestInterstitialAd(False)"));
		Assert.Equal(1, Veces(Plugin + "showInterstitialView()"));
	}

	[Fact]
	public void AfterAnAdMobFailureTheInterstitialComesFromTapjoy() {
		// A failed AdMob load hides loading. Each following Escape asks Tapjoy for a full-screen
		// ad, and Num_Interst is 1 after the first.
		Nivel(1, "send AdMob OnAdFailedToLoad no fill");
		Assert.False(O("Loading").GetComponent<Renderer>().enabled);
		Jugar("key Escape");
		Assert.Equal(1, GlobalPublicidad.GetInstance().Num_Interst);
		Assert.Equal(1, Veces("[tapjoy] ShowFullScreenAd()"));
		Jugar("answer no", "key Escape");
		Assert.Equal(2, Veces("[tapjoy] ShowFullScreenAd()"));
	}

	[Fact]
	public void AScreenWithoutLoadingStillShowsTheAdOrFallsBack() {
		Nivel(1, "key Escape");
		Object.Destroy(O("Loading"));
		Jugar("send AdMob OnAdLoaded");
		Assert.Equal(1, Veces(Plugin + "showInterstitialView()"));
		Nivel(1, "key Escape");
		Object.Destroy(O("Loading"));
		Jugar("send AdMob OnAdFailedToLoad no fill");
		Assert.Equal(1, Veces("[tapjoy] ShowFullScreenAd()"));
	}

	[Fact]
	public void NoInterstitialOnceEveryNetworkHasFailed() {
		Nivel(1);
		// With AdMob as the only network, its failure leaves nothing to fall back to, so no show
		// call of either kind is logged.
		GlobalPublicidad.GetInstance().Interstitials = new[] { "admob" };
		Jugar("key Escape", "send AdMob OnAdFailedToLoad no fill", "answer no", "key Escape");
		Assert.Equal(1, GlobalPublicidad.GetInstance().Num_Interst);
		Assert.Equal(0, Veces(Plugin + "showInterstitialView()") + Veces("[tapjoy] ShowFullScreenAd()"));
	}

	[Fact]
	public void InterstitialOnEveryOtherScreenButNotRightAfterEscape() {
		Nivel(1);
		List<bool> pedidos = new List<bool>();
		foreach (string comando in new[] { "click tap", "click stats", "key Escape", "click comba", "key Escape", "click equi" }) {
			Jugar(comando);
			if (comando == "click comba") {
				Jugar("click ok", "wait 2.1");
			}
			pedidos.Add(O("AdMob").GetComponent<AdMobGameObject>().isShow);
		}
		// Going to selection and opening the comba and equi games ask for an ad. Stats right after
		// a request and the two Escape steps do not.
		Assert.Equal(new[] { true, false, false, true, false, true }, pedidos);
	}

	[Fact]
	public void EachScreenAsksForABottomBannerSmartInTheBalanceGame() {
		Nivel(5);
		Assert.Equal(1, Veces(Banner("SMART_BANNER")));
		Nivel(6);
		Assert.Equal(1, Veces(Banner("BANNER")));
	}

	[Fact]
	public void TapjoyConnectsWithTheSceneKeysAndShowsAFullScreenAd() {
		Nivel(2, "send tapJoy lanzarAd");
		Assert.Equal(1, Veces("[tapjoy] SetCallbackHandler(tapJoy)"));
		Assert.Equal(1, Veces("[tapjoy] RequestTapjoyConnect(app-id, secret-key)"));
		Assert.Equal(1, Veces("[tapjoy] ShowFullScreenAd()"));
	}

	[Fact]
	public void ShareGoesThroughTheJavaPluginSingleton() {
		Nivel(6, "send Share shareText Top score!");
		// Two shares log two getInstance calls, so the plugin object is looked up again on each
		// call.
		ShowSharePlugin.shareFile("/sdcard/santa.png", "image/png");
		Assert.Equal(2, Veces("[java] com.publibs.showsharefileplugin.ShowSharePlugin.getInstance()"));
		Assert.Equal(1, Veces("[java] com.publibs.showsharefileplugin.ShowSharePlugin.shareText(Top score!)"));
		Assert.Equal(1, Veces("[java] com.publibs.showsharefileplugin.ShowSharePlugin.shareFile(/sdcard/santa.png, image/png)"));
	}
}
