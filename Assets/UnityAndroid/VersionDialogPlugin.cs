/*
 * Drives a dialog announcing a newer app version. Awake clears the Loading flag, lays out the
 * dialog's children by screen orientation, fills localized text and reveals the close button after
 * two seconds. Update raycasts each mouse release: an "ok" hit also opens the GlobalPublicidad
 * URL, and both "ok" and "close" clear PrimeraVez and load scene 1.
 */
using UnityEngine;
using System.Collections;
public class VersionDialogPlugin : MonoBehaviour {

	RaycastHit hit;

	void Awake() {
		if(GameObject.Find("Loading")!=null){
			GameObject.Find("Loading").GetComponent<LoadingScript>().isLoading=false;
		}

		// Only Portrait and Landscape are handled; other values such as LandscapeRight or
		// PortraitUpsideDown leave the authored layout untouched.
		if(Screen.orientation==ScreenOrientation.Portrait){

			// Matches children by exact name; objects with other names keep their scene
			// transforms.
			foreach (Transform obj in GameObject.Find("VersionDialog").GetComponentsInChildren<Transform>()) {
				if(obj.name.Equals("BGTransparent")){
					obj.localScale=new Vector3(10,10,1);
					obj.localPosition=new Vector3(0,0,0.2f);
				}
				if(obj.name.Equals("BG")){
					obj.localScale=new Vector3(5,5,1);
					obj.localPosition=new Vector3(0,0,0);
				}
				if(obj.name.Equals("BG2")){
					obj.localScale=new Vector3(1,0.15f,1);
					obj.localPosition=new Vector3(0,0.43f,-0.1f);
				}
				if(obj.name.Equals("TxtCuerpoAviso")){
					obj.localPosition=new Vector3(0,0,-1.1f);
					obj.gameObject.GetComponent<TextMesh>().fontSize=42;
				}
				if(obj.name.Equals("BtnOk")){
					obj.localScale=new Vector3(1.5f,0.5f,1);
					obj.localPosition=new Vector3(0,-2.2f,-1);
				}


			}

		}else if(Screen.orientation==ScreenOrientation.Landscape){

			// Landscape uses wider backgrounds and larger text and button than portrait, and BG2
			// is not repositioned here.
			foreach (Transform obj in GameObject.Find("VersionDialog").GetComponentsInChildren<Transform>()) {
				if(obj.name.Equals("BGTransparent")){
					obj.localScale=new Vector3(18,10,1);
					obj.localPosition=new Vector3(0,0,0.2f);
				}
				if(obj.name.Equals("BG")){
					obj.localScale=new Vector3(8,8,1);
					obj.localPosition=new Vector3(0,0,0);
				}
				if(obj.name.Equals("TxtCuerpoAviso")){
					obj.localPosition=new Vector3(0,0,-1.1f);
					obj.gameObject.GetComponent<TextMesh>().fontSize=67;
				}
				if(obj.name.Equals("BtnOk")){
					obj.localScale=new Vector3(2.4f,0.8f,1);
					obj.localPosition=new Vector3(0,-3.5f,-1);
				}
			}
		}

		// Runs after layout for either orientation; both text objects must exist, since a null
		// from Find would throw here.
		cambiarTexto(GameObject.Find("TxtCuerpoAviso").GetComponent<TextMesh>(),GameObject.Find("TxtTituloAviso").GetComponent<TextMesh>());
		// The close button's collider and renderer are switched on only after a 2-second wait.
		StartCoroutine(showButtonClose(2f));
	}

	void Update() {

		if (Input.GetMouseButtonUp (0)) {
			// Needs a Camera on this same GameObject; the ray reaches at most 500 units.
			Ray ray = GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);	
			if (Physics.Raycast (ray, out hit, 500)) {
				// Case-insensitive substring test on the collider name, so "BtnOk" hits this
				// branch and "BtnCloseAviso" the next; "ok" is checked first.
				if(hit.collider.name.ToLower().Contains("ok")){				
					Application.OpenURL(GlobalPublicidad.GetInstance().UrlAviso);
					// PrimeraVez is set to 0 and saved before the scene load, so it persists
					// across restarts.
					PlayerPrefs.SetInt("PrimeraVez",0);
					PlayerPrefs.Save();

					// Only when the first configured interstitial is "admob" is the Loading flag
					// raised again; Interstitials must hold at least one entry.
					if(GlobalPublicidad.GetInstance().Interstitials[0].Equals("admob")){
						if(GameObject.Find("Loading")!=null)
						GameObject.Find("Loading").GetComponent<LoadingScript>().isLoading=true;
					}
					Application.LoadLevel(1);
				}else if(hit.collider.name.ToLower().Contains("close")){
					PlayerPrefs.SetInt("PrimeraVez",0);
					PlayerPrefs.Save();
					if(GlobalPublicidad.GetInstance().Interstitials[0].Equals("admob")){
						if(GameObject.Find("Loading")!=null)
							GameObject.Find("Loading").GetComponent<LoadingScript>().isLoading=true;
					}
					Application.LoadLevel(1);
				}
			}
		}

	}

	/// <summary>
	/// Assumes BtnCloseAviso exists with a Collider and Renderer when the delay ends.
	/// </summary>
	IEnumerator showButtonClose(float delay) {
		yield return new WaitForSeconds(delay);
		GameObject btnClose = GameObject.Find("BtnCloseAviso");
		btnClose.GetComponent<Collider>().enabled=true;
		btnClose.GetComponent<Renderer>().enabled=true;
		
	}


	/// <summary>
	/// The title is always "Ooops"; the body defaults to English and is replaced for ten system
	/// languages, with line breaks embedded for the TextMesh.
	/// </summary>
	void cambiarTexto(TextMesh textCuerpo, TextMesh textTitulo) {

		string tituloTxt = "Ooops";
		string cuerpoTxt = "There is a new version available \nmore optimized for Android > \n2.3 and have more features \nDonwload the new version\nIts FREE!";

		if (Application.systemLanguage == SystemLanguage.Spanish) {
			cuerpoTxt = "Hay una nueva version disponible \nmas optimizada para Android > \n2.3 y tiene mas opciones.\nDescarga la nueva version\nEs Gratis !";
		} else if (Application.systemLanguage == SystemLanguage.French) {
			cuerpoTxt = "Une nouvelle version améliorée \navec plus d'options est \ndisponible pour Android > 2.3.\nTélécharge la nouvelle version.\nC'est gratuit !";
		} else if (Application.systemLanguage == SystemLanguage.Russian) {
			cuerpoTxt = "Существует новая версия \nболее оптимальная для \nАндроида >2.3 имеет больше \nинструментов.\nСкачай новую версию \nбесплатно.!";
		} else if (Application.systemLanguage == SystemLanguage.Italian) {
			cuerpoTxt = "É disponibile una nuova versione \nottimizzata per Android > \n2.3 possiede piú strumenti\nScarica la nuova versione.\nè gratis!";
		} else if (Application.systemLanguage == SystemLanguage.Ukrainian) {
			cuerpoTxt = "Доступна нова, бiльш \nоптимiзована версiя для \nАндроiд > 2.3 яка маэ бiльше \nинструментiв.\nЗавантажуй нову версiю.";
		} else if (Application.systemLanguage == SystemLanguage.Turkish) {
			cuerpoTxt = "Daha fazla Android> 2.3 daha \nfazla araç var için optimize \nedilmiş mevcut yeni bir \nsürümü var.\nYeni sürümünü indirin.\nBu Bedava var.";
		} else if (Application.systemLanguage == SystemLanguage.Polish) {
			cuerpoTxt = "Jest nowa , zoptymalizowana  \nwersja dla systemu Android> \n2.3 ma więcej narzędzi.\nPobierz nową wersję.\nZa darmo";
		} else if (Application.systemLanguage == SystemLanguage.Bulgarian) {
			cuerpoTxt = "Налице е нова  оптимизирана \nверсия за Android> 2.3 \nима повече инструменти.\nИзтеглете новата версия.\nБезплатно.";
		} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
			cuerpoTxt = "Há uma nova versão disponível \nmais otimizado para Android> \n2.3 e tem mais opções\nBaixe a nova versão\nÉ grátis!";
		} else if (Application.systemLanguage == SystemLanguage.German) {
			cuerpoTxt = "Es gibt eine neue Version \noptimiert für Android> 2.3 \nverfügbar, die weitere Optionen \nhast.\nDownloaden Sie die neue Version\nEs ist kostenlos!";
		}



		textTitulo.text = tituloTxt;
		textCuerpo.text = cuerpoTxt;
	}
}
