/*
 * Drives the pause panel. Resume hides the panel and restores time and audio. Restart resets the
 * three minigames and reloads the current scene. Main menu also destroys the persisted music
 * before loading Inicio. The sound button toggles the shared sound flag and its sprite.
 */
using UnityEngine;

public class Pause_Controlador : MonoBehaviour {
	
	public tk2dUIItem mainmenu;
	public tk2dUIItem restar;
	public tk2dUIItem resume;
	public GameObject sound;
	
	void Start () {
		if(GlobalVar.sound){
			sound.gameObject.GetComponent<tk2dSprite>().SetSprite("soundon");
		}else{
			sound.gameObject.GetComponent<tk2dSprite>().SetSprite("soundoff");
		}
		
		mainmenu.OnClick 					+= mainPulsado;
		restar.OnClick						+= restarPulsado;
		resume.OnClick						+= resumePulsado;
		sound.gameObject.GetComponent<tk2dUIItem>().OnClick	+= soundPulsado;
	}
	
	
	void Update () {
	}
	
	private void mainPulsado(){
		Equilibrio_Controlador.reiniciarPartida();
		Comba_Controlador.reiniciarPartida();
		Cinta_Controlador.reiniciarPartida();
		Destroy(Inicio_Controlador.musica);
		Application.LoadLevel("Inicio");
	}
	
	private void restarPulsado(){
		Equilibrio_Controlador.reiniciarPartida();
		Comba_Controlador.reiniciarPartida();
		Cinta_Controlador.reiniciarPartida();
		
		// Reloads whichever scene is open, so the same panel works in every minigame; time scale
		// and the pause flag are reset alongside it.
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1;
		GlobalVar.pause=false;
	}
	
	private void resumePulsado(){
		GlobalVar.pause=false;
		gameObject.SetActive(false);
		Time.timeScale = 1;
		if(GlobalVar.sound){
			AudioListener.pause=false;
		}else{
			AudioListener.pause=true;
		}
	}
	
	private void soundPulsado(){
		if(GlobalVar.sound){
			sound.gameObject.GetComponent<tk2dSprite>().SetSprite("soundoff");
			GlobalVar.sound=false;
		}else{
			sound.gameObject.GetComponent<tk2dSprite>().SetSprite("soundon");
			GlobalVar.sound=true;
		}
	}
}
