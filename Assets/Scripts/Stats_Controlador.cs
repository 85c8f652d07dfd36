/*
 * Builds the statistics screen from saved best scores. It reads the four scores from PlayerPrefs
 * into GlobalVar and picks the Santa skin and the number of filled hearts from the overall score.
 * It then writes each score as text and gives each minigame a bronze, silver or gold medal. It
 * also shows the banner and the alternating interstitial, and Escape returns to Seleccion with the
 * next interstitial skipped.
 */
using UnityEngine;

public class Stats_Controlador : MonoBehaviour {
	
	public tk2dSprite santa_ahora;
	
	public tk2dSprite cor1;
	public tk2dSprite cor2;
	public tk2dSprite cor3;
	public tk2dSprite cor4;
	
	public TextMesh lost_calories;
	public TextMesh skip_text;
	public TextMesh run_text;
	public TextMesh bal_text;
	
	public tk2dSprite skip_med;
	public tk2dSprite run_med;
	public tk2dSprite bal_med;
	
	private ParsePlugin parsePlugin;
	
	void Start () {
		GlobalVar.best_score_equilibrio = PlayerPrefs.GetFloat("best_score_equilibrio", 0);
		GlobalVar.best_score_cinta = PlayerPrefs.GetInt("best_score_cinta", 0);
		GlobalVar.best_score_comba = PlayerPrefs.GetInt("best_score_comba", 0);
		GlobalVar.best_score_general = PlayerPrefs.GetInt("general_score", 0);
			
		// Skin tiers: below 500 gives 1, 500 through 1500 gives 2, and above 1500 gives 3; for
		// example, 1500 still gives skin 2.
		if(GlobalVar.best_score_general<500){
			GlobalVar.skin=1;
		}else if(GlobalVar.best_score_general>=500 && GlobalVar.best_score_general<=1500){
			GlobalVar.skin=2;
		}else{
			GlobalVar.skin=3;
		}
		
		switch (GlobalVar.skin){
			case 1: santa_ahora.SetSprite("santa1"); break;
			case 2: santa_ahora.SetSprite("santa2"); break;
			case 3: santa_ahora.SetSprite("santa3"); break;
		}
		
		// Filled hearts grow with the overall score. The branches are tested in order, so a shared
		// bound goes to the earlier one: 750 gives one heart and 1250 gives two, while 1500
		// reaches the final branch for four.
		if(GlobalVar.best_score_general<350){
			cor1.SetSprite("corazon_vacio");
			cor2.SetSprite("corazon_vacio");
			cor3.SetSprite("corazon_vacio");
			cor4.SetSprite("corazon_vacio");
		}else if(GlobalVar.best_score_general>=350 && GlobalVar.best_score_general<=750){
			cor1.SetSprite("corazon_lleno");
			cor2.SetSprite("corazon_vacio");
			cor3.SetSprite("corazon_vacio");
			cor4.SetSprite("corazon_vacio");	
		}else if(GlobalVar.best_score_general>=750 && GlobalVar.best_score_general<=1250){
			cor1.SetSprite("corazon_lleno");
			cor2.SetSprite("corazon_lleno");
			cor3.SetSprite("corazon_vacio");
			cor4.SetSprite("corazon_vacio");	
		}else if(GlobalVar.best_score_general>=1250 && GlobalVar.best_score_general<1500){
			cor1.SetSprite("corazon_lleno");
			cor2.SetSprite("corazon_lleno");
			cor3.SetSprite("corazon_lleno");
			cor4.SetSprite("corazon_vacio");	
		}else{
			cor1.SetSprite("corazon_lleno");
			cor2.SetSprite("corazon_lleno");
			cor3.SetSprite("corazon_lleno");
			cor4.SetSprite("corazon_lleno");	
		}
		
		lost_calories.text = ""+GlobalVar.best_score_general+" Kcal";
		skip_text.text = ""+GlobalVar.best_score_comba+" skips";
		run_text.text = ""+GlobalVar.best_score_cinta+" m";
		// Rounds the seconds to a whole number for display only; the medal below uses the
		// unrounded value, so 19.6 shows 20 sec. yet earns bronze.
		bal_text.text = string.Format("{0:0}", GlobalVar.best_score_equilibrio)+" sec.";
		
		// Medal thresholds per game: skips at 20 and 30, metres at 1750 and 2250.
		if(GlobalVar.best_score_comba<20){
			skip_med.SetSprite("medallabronce");
		}else if(GlobalVar.best_score_comba>=20 && GlobalVar.best_score_comba<30){
			skip_med.SetSprite("medallaplata");
		}else{
			skip_med.SetSprite("medallaoro");
		}
		
		if(GlobalVar.best_score_cinta<1750){
			run_med.SetSprite("medallabronce");
		}else if(GlobalVar.best_score_cinta>=1750 && GlobalVar.best_score_cinta<2250){
			run_med.SetSprite("medallaplata");
		}else{
			run_med.SetSprite("medallaoro");
		}
		
		if(GlobalVar.best_score_equilibrio<20.0f){
			bal_med.SetSprite("medallabronce");
		}else if(GlobalVar.best_score_equilibrio>=20.0f && GlobalVar.best_score_equilibrio<30.0f){
			bal_med.SetSprite("medallaplata");
		}else{
			bal_med.SetSprite("medallaoro");
		}
		
		parsePlugin=GameObject.Find("ParseInitializeBehaviour").GetComponent<ParsePlugin>();
		parsePlugin.llamadaBanner(ParsePlugin.PosicionBanner.ABAJO_CENTRO);
		if(Inicio_Controlador.lanzapubli){
			parsePlugin.llamadaPubliInterstitial();
			Inicio_Controlador.lanzapubli=false;
		}else{
			Inicio_Controlador.lanzapubli=true;
		}
	}
	
	void Update () {
		if(GlobalVar.sound){
			AudioListener.pause=false;
		}else{
			AudioListener.pause=true;
		}	
		
		if(Input.GetKeyUp(KeyCode.Escape)){	
			// Cleared so that the Seleccion scene skips its interstitial on this return.
			Inicio_Controlador.lanzapubli=false;
			Application.LoadLevel("Seleccion");
		}
		
	}
}
