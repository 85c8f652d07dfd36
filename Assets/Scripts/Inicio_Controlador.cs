/*
 * Runs the title screen: it wires the play and sound buttons, loads the saved overall best score
 * and shows a banner ad. Each frame it keeps the Musica object alive across scene loads and
 * mirrors the sound flag onto the audio listener. Escape asks to exit through a dialog whose
 * answer either quits or re-arms Escape.
 */
using UnityEngine;

public class Inicio_Controlador : MonoBehaviour {
	
	public tk2dUIItem tap;
	public GameObject sound;
	public static GameObject musica;
	private ParsePlugin parsePlugin;
	/// <summary>
	/// A value of -1 means no exit dialog is open; any other value is the id returned by
	/// ShowSelectDialog.
	/// </summary>
	private int idDialog;
	public static bool lanzapubli;
	
	// Use this for initialization
	void Start () {
		// Reset on every title visit so that the next Seleccion or Stats scene shows an
		// interstitial.
		lanzapubli=true;
		Time.timeScale=1;
		tap.OnClick 						+= tapPulsado;
		sound.gameObject.GetComponent<tk2dUIItem>().OnClick	+= soundPulsado;
		
		GlobalVar.best_score_general = PlayerPrefs.GetInt("general_score", 0);
		
		musica=GameObject.Find("Musica");
		
		if(GlobalVar.sound){
			sound.GetComponent<tk2dSprite>().SetSprite("sound_on");
		}else{
			sound.GetComponent<tk2dSprite>().SetSprite("sound_off");
		}
		idDialog=-1;
		parsePlugin=GameObject.Find("ParseInitializeBehaviour").GetComponent<ParsePlugin>();
		parsePlugin.llamadaBanner(ParsePlugin.PosicionBanner.ABAJO_CENTRO);
	}
	
	// Update is called once per frame
	void Update () {
		DontDestroyOnLoad(musica.gameObject);
		if(GlobalVar.sound){
			AudioListener.pause=false;
		}else{
			AudioListener.pause=true;
		}
		
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			parsePlugin.llamadaPubliInterstitial();
			if(idDialog == -1){
				//setting localization for the dialog
				DialogManager.Instance.SetLabel ("Yes", "No", null);
				
				//show dialog
				idDialog = DialogManager.Instance.ShowSelectDialog ("Exit", "Do you really want to exit?", 
					(bool result) => {onClickDialog(result);});		

			}
		
		}
	}
	
	private void onClickDialog(bool result){
		if(result){
			Application.Quit();
		}else{
			idDialog=-1;
		}
	}
	
	void tapPulsado(){
		Application.LoadLevel("Seleccion");
	}
	
	void soundPulsado(){
		if(GlobalVar.sound){
			sound.gameObject.GetComponent<tk2dSprite>().SetSprite("sound_off");
			GlobalVar.sound=false;
		}else{
			sound.gameObject.GetComponent<tk2dSprite>().SetSprite("sound_on");
			GlobalVar.sound=true;
		}
	}
}
