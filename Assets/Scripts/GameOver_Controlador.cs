/*
 * Shows the result of the last round, chosen by GlobalVar.juego, and turns it into a medal and a
 * kcal award. The award is added to a running total stored under general_score, which
 * Equilibrio_Controlador uses to pick its body. Each button first shows the votar object once and
 * records that in PlayerPrefs. After that, again resets the three controllers' statics and reloads
 * the current scene, while main resets them and loads Seleccion.
 */
using UnityEngine;

public class GameOver_Controlador : MonoBehaviour {

	public TextMesh score, calor;
	public tk2dSprite medalla;
	public tk2dUIItem again, main;
	public GameObject votar;

	void Start () {

		// Reloaded from PlayerPrefs so each award adds to the saved total.
		GlobalVar.best_score_general = PlayerPrefs.GetInt("general_score",0);

		if(GlobalVar.juego == 1){
			score.text = "" + GlobalVar.saltos_comba + " skips";

		}else if(GlobalVar.juego == 2){
			score.text = "" + GlobalVar.distance_cinta + " m";
			
		}else{
			// Rounded for display, so 24.6 s shows as 25 sec.
			score.text = string.Format("{0:0}", GlobalVar.tiempo_equilibrio) + " sec.";
		}

		if(GlobalVar.juego == 1){
			// 0 earns nothing and sets no medal; 1 to 19 is bronze, 20 to 29 silver, and 30 or
			// more gold.
			if(GlobalVar.saltos_comba == 0){
				calor.text = "" + 0 + " Kcal";
				
			}else if(GlobalVar.saltos_comba < 20 && GlobalVar.saltos_comba > 0){
				medalla.SetSprite("medallabronce");
				calor.text = "" + 25 + " Kcal";

				GlobalVar.best_score_general += 25;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}else if(GlobalVar.saltos_comba >= 20 && GlobalVar.saltos_comba < 30){
				medalla.SetSprite("medallaplata");
				calor.text = "" + 50 + " Kcal";

				GlobalVar.best_score_general += 50;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}else{
				medalla.SetSprite("medallaoro");
				calor.text = "" + 100 + " Kcal";

				GlobalVar.best_score_general += 100;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}
			
		}else if(GlobalVar.juego == 2){
			// Bands are 1 to 1749 bronze, 1750 to 2249 silver, and 2250 or more gold.
			if(GlobalVar.distance_cinta == 0){
				calor.text = "" + 0 + " Kcal";
				
			}else if(GlobalVar.distance_cinta < 1750 && GlobalVar.distance_cinta > 0){
				medalla.SetSprite("medallabronce");
				calor.text = "" + 25 + " Kcal";

				GlobalVar.best_score_general += 25;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}else if(GlobalVar.distance_cinta >= 1750 && GlobalVar.distance_cinta < 2250){
				medalla.SetSprite("medallaplata");
				calor.text = "" + 50 + " Kcal";

				GlobalVar.best_score_general += 50;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}else{
				medalla.SetSprite("medallaoro");
				calor.text = "" + 100 + " Kcal";

				GlobalVar.best_score_general += 100;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}
			
		}else{
			// Compared unrounded, so 2.6 s shows as 3 sec. yet earns 0 Kcal, and 19.8 s shows as
			// 20 sec. but gets bronze.
			if(GlobalVar.tiempo_equilibrio < 3.0f){
				calor.text = "" + 0 + " Kcal";
			}else if(GlobalVar.tiempo_equilibrio < 20.0f){
				medalla.SetSprite("medallabronce");
				calor.text = "" + 25 + " Kcal";

				GlobalVar.best_score_general += 25;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}else if(GlobalVar.tiempo_equilibrio >= 20.0f && GlobalVar.tiempo_equilibrio < 30.0f){
				medalla.SetSprite("medallaplata");
				calor.text = "" + 50 + " Kcal";

				GlobalVar.best_score_general += 50;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}else{
				medalla.SetSprite("medallaoro");
				calor.text = "" + 100 + " Kcal";

				GlobalVar.best_score_general += 100;
				PlayerPrefs.SetInt("general_score", GlobalVar.best_score_general);
				PlayerPrefs.Save();
				
			}

			
		}


		again.OnClick += againPulsado;
		main.OnClick += mainPulsado;

	}
	


	void Update () {
	
	}

	private void againPulsado(){

		// A stored 1 means votar was already shown; until then the button only shows it and does
		// not leave the scene.
		if(PlayerPrefs.GetInt("votar",0)!=1){
			PlayerPrefs.SetInt("votar",1);
			PlayerPrefs.Save();
			Instantiate(votar);
		}else{
			Equilibrio_Controlador.reiniciarPartida();
			Comba_Controlador.reiniciarPartida();
			Cinta_Controlador.reiniciarPartida();
			
			Application.LoadLevel(Application.loadedLevel);
			

			// Undoes the zero time scale and pause flag that pausing or the game-over branch may
			// leave set, so the reloaded round runs.
			Time.timeScale=1.0f;
			GlobalVar.pause=false;
		}
		
	}

	private void mainPulsado(){

		if(PlayerPrefs.GetInt("votar",0)!=1){
			PlayerPrefs.SetInt("votar",1);
			PlayerPrefs.Save();
			Instantiate(votar);
		}else{
			Equilibrio_Controlador.reiniciarPartida();
			Comba_Controlador.reiniciarPartida();
			Cinta_Controlador.reiniciarPartida();

			
			Application.LoadLevel("Seleccion");
		}
		
	}
}
