/*
 * Static fields shared by every scene's controllers; they outlive scene loads, so rounds are
 * cleared through calls such as reiniciarPartida rather than by reloading.
 */
using UnityEngine;

public class GlobalVar {

	public static bool pause = false,
					   gameover = false,
					   isPlaying = false,
					   sound = true;


	public static int juego = 1;

	public static int 		best_score_general = 0,
							best_score_comba = 0,
							best_score_cinta = 0;
	public static float 	best_score_equilibrio = 0.0f;

	public static int skin = 1;

	public static int distance_cinta = 0;
	public static float tiempo_cinta = 30.0f;
	public static float tiempo_comba = 31.0f;

	public static float	tiempo_equilibrio = 0.0f;

	public static int saltos_comba = 0;

	public static int saltos = 0;

}
