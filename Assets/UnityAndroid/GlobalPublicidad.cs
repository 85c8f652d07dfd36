/// <summary>
/// Ad settings shared by every scene: the AdMob ad unit id, the new-version url, the interstitial
/// networks in the order they are tried, and Num_Interst, the index in Interstitials of the network
/// in use (AdMobGameObject moves it on when AdMob fails).
/// </summary>
public class GlobalPublicidad {

	private static GlobalPublicidad instancia;

	public string Ad_Unit_ID;
	public string UrlAviso;
	public string[] Interstitials;
	public int Num_Interst;

	public static GlobalPublicidad GetInstance() {
		if (instancia == null) {
			instancia = new GlobalPublicidad();
		}
		return instancia;
	}
}
