using UnityEngine;

/// <summary>
/// On the ParseInitializeBehaviour object: copies the scene's ad settings into GlobalPublicidad and
/// asks the ad add-ons for banners and interstitials.
/// </summary>
public class ParsePlugin : MonoBehaviour {

	public enum PosicionBanner {
		ABAJO_CENTRO,
		DOWN,
		PosicionBannerSmartInferior
	}

	public string Ad_Unit_ID;
	public string UrlAviso;
	public string[] Interstitials;

	void Awake () {
		GlobalPublicidad.GetInstance().Ad_Unit_ID = Ad_Unit_ID;
		GlobalPublicidad.GetInstance().UrlAviso = UrlAviso;
		GlobalPublicidad.GetInstance().Interstitials = Interstitials;
	}

	/// <summary>
	/// Shows an interstitial of the network in use; nothing once every network has failed.
	/// </summary>
	public void llamadaPubliInterstitial () {
		GlobalPublicidad publi = GlobalPublicidad.GetInstance();
		if (publi.Num_Interst >= publi.Interstitials.Length) {
			return;
		}
		if (publi.Interstitials[publi.Num_Interst].Equals("admob")) {
			AdMobGameObject admob = GameObject.Find("AdMob").GetComponent<AdMobGameObject>();
			admob.isShow = true;
			admob.lanzarAd();
		} else if (publi.Interstitials[publi.Num_Interst].Equals("tapjoy")) {
			// lanzarAd is private to tapJoyConnect.
			GameObject.Find("tapJoy").SendMessage("lanzarAd");
		}
	}

	/// <summary>
	/// Every position is bottom centre; PosicionBannerSmartInferior is sized to the screen.
	/// </summary>
	public void llamadaBanner (PosicionBanner posicion) {
		AdSize tamano = AdSize.BANNER;
		if (posicion == PosicionBanner.PosicionBannerSmartInferior) {
			tamano = AdSize.SMART_BANNER;
		}
		AdMobPlugin.CreateBannerView(GlobalPublicidad.GetInstance().Ad_Unit_ID, tamano, AdHorizontalPosition.CENTER_HORIZONTAL, AdVerticalPosition.BOTTOM);
	}
}
