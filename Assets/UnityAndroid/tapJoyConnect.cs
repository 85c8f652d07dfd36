using UnityEngine;

public class tapJoyConnect : MonoBehaviour {
	public string appId;  		// Tu ID de aplicacion del Dashboard de Tapjoy Connect
	public string secretKey;    // Tu Clave secreta asociada a tu aplicación del Dashboard
	
	private bool mostrar;
	
	void Start() {
		// The callback handler is registered on every platform, but the SDK connect with appId and
		// secretKey is requested only on Android.
		TapjoyPlugin.SetCallbackHandler("tapJoy");
		
		// Ahora vamos a realizar la llamada a RequestTapjoyConnect para inicializar el SDK. 
		if(Application.platform == RuntimePlatform.Android) {
			TapjoyPlugin.RequestTapjoyConnect(appId, secretKey);
		}
	}
	private void lanzarAd(){
		TapjoyPlugin.ShowFullScreenAd();
	}
}
