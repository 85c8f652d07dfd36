/*
 * Loads and shows one interstitial ad at a time, falling back to a Parse call when loading fails.
 * Start finds the ParsePlugin component and calls reload, which subscribes to AdMobPlugin's static
 * events, creates the interstitial view with the ad unit id from GlobalPublicidad and requests an
 * ad. A successful load sets isLoaded and a failure sets isLoadedTap and unsubscribes. Both clear
 * a "Loading" object's flag and call lanzarAd if isShow is set. When the overlay opens, the
 * handlers are removed and reload prepares the next ad.
 */
using UnityEngine;

public class AdMobGameObject : MonoBehaviour {
		
	/// <summary>
	/// When true, whichever load result arrives next calls lanzarAd straight away;
	/// HandleShowingOverlay clears it.
	/// </summary>
	public bool isShow;
	private bool isLoaded;

	/// <summary>
	/// Set by a failed load so lanzarAd takes the Parse path instead of the native view.
	/// </summary>
	private bool isLoadedTap;

	private ParsePlugin parsePlugin;

	/// <summary>
	/// Makes the unsubscribe in OnDisable and HandleFailedToReceiveAd run at most once; nothing
	/// here sets it back to false.
	/// </summary>
	private bool isDisabled;
 
	private void OnDisable() {
		if (!this.isDisabled) {
			print("Unregistering for AdMob Events");
			AdMobPlugin.ReceivedAd -= HandleReceivedAd;
			AdMobPlugin.FailedToReceiveAd -= HandleFailedToReceiveAd;
			AdMobPlugin.ShowingOverlay -= HandleShowingOverlay;
			AdMobPlugin.DismissedOverlay -= HandleDismissedOverlay;
			AdMobPlugin.LeavingApplication -= HandleLeavingApplication;
			this.isDisabled = true;
		}
	}	
	// Use this for initialization
	void Start () {
		// Needs a GameObject named "ParseInitializeBehaviour"; if Find returns null, the
		// GetComponent call throws before reload runs.
		parsePlugin = GameObject.Find ("ParseInitializeBehaviour").GetComponent<ParsePlugin> (); 
		this.reload ();
		
	}

	public void reload() {
		// Starts each cycle as not loaded, so lanzarAd cannot show an earlier ad before ReceivedAd
		// fires again.
		isLoaded = false;
		// Set up all the event listeners
		print("Registering for AdMob Events");
		// HandleShowingOverlay removes these subscriptions before it calls reload, so each handler
		// is subscribed once per cycle.
		AdMobPlugin.ReceivedAd += HandleReceivedAd;
		AdMobPlugin.FailedToReceiveAd += HandleFailedToReceiveAd;
		AdMobPlugin.ShowingOverlay += HandleShowingOverlay;
		AdMobPlugin.DismissedOverlay += HandleDismissedOverlay;
		AdMobPlugin.LeavingApplication += HandleLeavingApplication;
		
		// Create the InterstitialView by passing in the ad unit id
		AdMobPlugin.CreateInterstitialView(GlobalPublicidad.GetInstance().Ad_Unit_ID);
		print("InterstitialView created");
		
		// Load an ad
		AdMobPlugin.RequestInterstitialAd(false);
		print("InterstitialAd on");
	}

	
	public void HandleReceivedAd() {
		print("HandleReceivedAd event received");
		isLoaded = true;
       
         // Frees a waiting loading screen: only acts when a "Loading" object exists and its
         // isLoading is true.
         if( GameObject.Find ("Loading") != null && GameObject.Find ("Loading").GetComponent<LoadingScript>().isLoading ){
         	GameObject.Find ("Loading").GetComponent<LoadingScript>().isLoading = false;
         }
		if (isShow) {

						this.lanzarAd (); 
				}
	}
	
	public void HandleFailedToReceiveAd(string message) {
		print("HandleFailedToReceiveAd event received with message:");
		print(message);

		this.isLoadedTap = true;
		
		if (!isDisabled) {
			print("Unregistering for AdMob Events");
			AdMobPlugin.ReceivedAd -= HandleReceivedAd;
			AdMobPlugin.FailedToReceiveAd -= HandleFailedToReceiveAd;
			AdMobPlugin.ShowingOverlay -= HandleShowingOverlay;
			AdMobPlugin.DismissedOverlay -= HandleDismissedOverlay;
			AdMobPlugin.LeavingApplication -= HandleLeavingApplication;
			this.isDisabled = true;
		}
	

		
		if( GameObject.Find ("Loading") != null && GameObject.Find ("Loading").GetComponent<LoadingScript>().isLoading ){
			GameObject.Find ("Loading").GetComponent<LoadingScript>().isLoading = false;
		}
		
		if (isShow) {
			
			this.lanzarAd (); 
		}
	}
	
	public void HandleShowingOverlay() {
		print("HandleShowingOverlay event received");
		// Clearing isShow stops the next load from showing itself; the handlers are removed first
		// because reload adds them again.
		this.isShow = false;

		AdMobPlugin.ReceivedAd -= HandleReceivedAd;
		AdMobPlugin.FailedToReceiveAd -= HandleFailedToReceiveAd;
		AdMobPlugin.ShowingOverlay -= HandleShowingOverlay;
		AdMobPlugin.DismissedOverlay -= HandleDismissedOverlay;
		AdMobPlugin.LeavingApplication -= HandleLeavingApplication;

		this.reload ();
	}
	
	public void HandleDismissedOverlay() {
		print("HandleDismissedOverlay event received");
	}
	
	public void HandleLeavingApplication() {
		print("HandleLeavingApplication event received");
	}

	/// <summary>
	/// isLoaded is checked first, so a successful load wins over an earlier failure. If neither
	/// flag is set the ad is still loading and nothing happens here; the load handlers call back in
	/// while isShow is true.
	/// </summary>
	public void lanzarAd (){

		if (this.isLoaded) {
						// Show an ad
						AdMobPlugin.ShowInterstitialView ();

				} else if (this.isLoadedTap) {
			// Counts each interstitial served through the Parse fallback before handing off.
			GlobalPublicidad.GetInstance().Num_Interst++;
			this.parsePlugin.llamadaPubliInterstitial();
		}
	}

}
