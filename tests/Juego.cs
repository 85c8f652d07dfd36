using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game, started at a level by the example host and played with its
/// commands.
/// </summary>
public abstract class Juego {
	protected const string Plugin = "[java] com.elvinix.interstitialplugin.InterstitialPlugin.";

	protected Juego() {
		Cinta_Controlador.reiniciarPartida();
		Comba_Controlador.reiniciarPartida();
		Equilibrio_Controlador.reiniciarPartida();
		GlobalVar.pause = false;
		GlobalVar.sound = true;
		GlobalVar.saltos = 0;
		GlobalVar.best_score_general = 0;
		Inicio_Controlador.lanzapubli = false;
		GlobalPublicidad.GetInstance().Num_Interst = 0;
		Screen.orientation = ScreenOrientation.Portrait;
	}

	protected static void Nivel(int nivel, params string[] comandos) {
		Anfitrion.Iniciar(nivel);
		Jugar(comandos);
	}

	protected static void Jugar(params string[] comandos) {
		foreach (string comando in comandos) {
			Anfitrion.Ejecutar(comando);
		}
	}

	protected static GameObject O(string nombre) { return GameObject.Find(nombre); }
	protected static string Texto(string nombre) { return O(nombre).GetComponent<TextMesh>().text; }
	protected static string Sprite(string nombre) { return O(nombre).GetComponent<tk2dSprite>().sprite; }
	protected static int Veces(string linea) { return Motor.Registro.FindAll(l => l == linea).Count; }
}
