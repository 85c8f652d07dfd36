// Stand-in for the Tapjoy add-on: each call to the network is recorded; nothing answers by itself.
using UnityEngine;

public static class TapjoyPlugin {
	public static void SetCallbackHandler(string objeto) { Motor.Registrar("[tapjoy] SetCallbackHandler(" + objeto + ")"); }
	public static void RequestTapjoyConnect(string appId, string secretKey) { Motor.Registrar("[tapjoy] RequestTapjoyConnect(" + appId + ", " + secretKey + ")"); }
	public static void ShowFullScreenAd() { Motor.Registrar("[tapjoy] ShowFullScreenAd()"); }
}

public class TapjoyEvent { }

public class TapjoyEventRequest { }
