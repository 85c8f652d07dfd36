/*
 * Bridges Unity to a Java interstitial plugin through AndroidJavaClass, calling static methods on
 * the plugin class. The create methods also pass Unity's current activity. Awake registers this
 * GameObject's name, and the native side's messages then arrive at the On* methods. Each On*
 * method raises the matching static event, which AdMobGameObject subscribes to.
 */
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	
	/// <summary>
	/// Each event starts with an empty delegate, so the On* methods can raise it without a null
	/// check even after every subscriber has left.
	/// </summary>
	public static event System.Action ReceivedAd = delegate {};
	public static event System.Action<string> FailedToReceiveAd = delegate {};
	public static event System.Action ShowingOverlay = delegate {};
	public static event System.Action DismissedOverlay = delegate {};
	public static event System.Action LeavingApplication = delegate {};

	void Awake() {
		// Native callbacks are sent to the gameObject with this name
		AdMobPlugin.SetCallbackHandlerName(this.gameObject.name);
	}
	
	public static void CreateInterstitialView(string publisherId) {
		// The activity comes from UnityPlayer.currentActivity, the static field Unity's Android
		// player exposes.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activityClass = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.elvinix.interstitialplugin.InterstitialPlugin");
		pluginClass.CallStatic("createInterstitialView", new object[]{activityClass, publisherId});
	}
	
	/// <summary>
	/// A banner for the ad unit, placed by the AdMobEnums values passed by name.
	/// </summary>
	public static void CreateBannerView(string publisherId, AdSize adSize, AdHorizontalPosition horizontalPosition, AdVerticalPosition verticalPosition) {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activityClass = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.elvinix.interstitialplugin.InterstitialPlugin");
		pluginClass.CallStatic("createBannerView", new object[]{activityClass, publisherId, adSize.ToString(), horizontalPosition.ToString(), verticalPosition.ToString()});
	}
	
	public static void RequestInterstitialAd(bool isTesting) {
		
		// A new AndroidJavaClass handle is built on each call; none is kept between calls.
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.elvinix.interstitialplugin.InterstitialPlugin");
		pluginClass.CallStatic("requestInterstitialAd", new object[]{isTesting});	
	}
	
	/// <summary>
	/// Same request with an extras string forwarded unchanged as a second argument.
	/// </summary>
	public static void RequestInterstitialAd(bool isTesting, string extras) {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.elvinix.interstitialplugin.InterstitialPlugin");
		pluginClass.CallStatic("requestInterstitialAd", new object[]{isTesting, extras});
	}
	
	public static void SetCallbackHandlerName(string callbackHandlerName) {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.elvinix.interstitialplugin.InterstitialPlugin");
		pluginClass.CallStatic("setCallbackHandlerName", new object[]{callbackHandlerName});
	}
	
	public static void HideInterstitialView() {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.elvinix.interstitialplugin.InterstitialPlugin");
		pluginClass.CallStatic("hideInterstitialView");
	}
	
	public static void ShowInterstitialView() {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.elvinix.interstitialplugin.InterstitialPlugin");
		pluginClass.CallStatic("showInterstitialView");
	}

	// MonoBehavior callbacks go here
	public void OnAdLoaded(string unusedMessage) {
		ReceivedAd();
	}
	
	/// <summary>
	/// The failure text reaches subscribers unchanged; AdMobGameObject prints it and switches to
	/// the Parse fallback.
	/// </summary>
	public void OnAdFailedToLoad(string message) {
		FailedToReceiveAd(message);
	}
	
	/// <summary>
	/// Opening the overlay raises ShowingOverlay, on which AdMobGameObject reloads the next ad.
	/// </summary>
	public void OnAdOpened(string unusedMessage) {
		ShowingOverlay();
	}
	
	public void OnAdClosed(string unusedMessage) {
		DismissedOverlay();
	}
	
	public void OnAdLeftApplication(string unusedMessage) {
		LeavingApplication();
	}
}
