/*
 * Declares listener interfaces: three single-method readiness callbacks, one receiving event-type
 * strings for interstitial, stickeez and direct-to-market units, and one receiving a confirmation
 * response string.
 */
namespace UnityAndroid
{
	public interface MobilecoreOnInterstitialReadyListener
	{
		void OnInterstitialReady();
	}

	public interface MobilecoreOnStickeezReadyListener
	{
		void OnStickeezReady();
	}

	public interface MobilecoreOnDirectToMarketReadyListener
	{
		void OnDirectToMarketReady();
	}
	
	public interface MobilecoreOnAdUnitEventListener
	{
		void OnInterstitialEvent(string eventType);
		void OnStickeezEvent(string eventType);
		void OnDirectToMarketEvent(string eventType);
	}
	
	public interface MobilecoreCallbackListener
	{
		void OnConfirmation(string responseString);
	}
}
