/*
 * Runs the game selection menu: buttons load the three minigame scenes or Stats, and the coming
 * button opens a secondary panel that ok or Escape closes. It shows a banner and, on alternate
 * visits, an interstitial. Escape with the panel closed returns to Inicio.
 */
using UnityEngine;

public class Seleccion_Controlador : MonoBehaviour {
	
	public tk2dUIItem cinta;
	public tk2dUIItem comba;
	public tk2dUIItem equi;
	public tk2dUIItem stats;
	public tk2dUIItem coming;
	
	public GameObject ui2;
	public tk2dUIItem ok;
	
	private bool abierto;
	private int idDialog;
	private ParsePlugin parsePlugin;
	
	void Start () {
		Time.timeScale=1;
		GlobalVar.pause=false;
		cinta.OnClick += cintaPulsado;
		comba.OnClick += combaPulsado;
		equi.OnClick += equiPulsado;
		stats.OnClick += statsPulsado;
		coming.OnClick += comingPulsado;
		ok.OnClick += okPulsado;
		
		ui2.SetActive(false);
		abierto=false;
		idDialog=-1;
		
		parsePlugin=GameObject.Find("ParseInitializeBehaviour").GetComponent<ParsePlugin>();
		parsePlugin.llamadaBanner(ParsePlugin.PosicionBanner.ABAJO_CENTRO);
		// Alternates ads: the interstitial shows only when the flag is true, and the flag is then
		// flipped, so two Start calls in a row give one interstitial.
		if(Inicio_Controlador.lanzapubli){
			parsePlugin.llamadaPubliInterstitial();
			Inicio_Controlador.lanzapubli=false;
		}else{
			Inicio_Controlador.lanzapubli=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GlobalVar.sound){
			AudioListener.pause=false;
		}else{
			AudioListener.pause=true;
		}
		
		
		if(Input.GetKeyUp(KeyCode.Escape)){	
			// With the panel open, Escape only closes it instead of leaving the menu.
			if(abierto){
				okPulsado();
			}else{
				Destroy(Inicio_Controlador.musica);
				Application.LoadLevel("Inicio");
				Inicio_Controlador.lanzapubli=false;
			}
		}
	}
	
	private void okPulsado(){
		ui2.SetActive(false);
		abierto=false;
	}
	
	private void comingPulsado(){
		ui2.SetActive(true);
		abierto=true;	
	}
	
	private void cintaPulsado(){
		Application.LoadLevel("Cinta");
	}
	
	private void combaPulsado(){
		Application.LoadLevel("Comba");
	}
	
	private void equiPulsado(){
		Application.LoadLevel("Equilibrio");	
	}
	
	private void statsPulsado(){
		Application.LoadLevel("Stats");	
	}
}
