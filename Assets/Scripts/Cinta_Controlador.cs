/*
 * Runs a two-button tapping minigame with a countdown, where each accepted tap adds 10 to a shared
 * distance and the best distance is stored in PlayerPrefs. Awake hooks the ok button. okPulsado
 * hides the instructions, shows the countdown and, after a 2 second delay, sets
 * GlobalVar.isPlaying and attaches the right, left and pause handlers. Update counts
 * GlobalVar.tiempo_cinta down while playing, sets GlobalVar.gameover when it reaches zero, and
 * then saves the record and shows the game-over UI. The tap handlers alternate the two buttons and
 * step the character through four sprite frames.
 */
using UnityEngine;
using System.Collections;

public class Cinta_Controlador : MonoBehaviour {
	public GameObject santa;
	public GameObject sudor;
	public GameObject UI_PAUSE;
	public GameObject UI_GAMEOVER;
	public GameObject boton_der;
	public GameObject boton_izq;
	public GameObject pause;
	public TextMesh distance;
	public TextMesh time;
	public TextMesh best;
	/// <summary>
	/// After Start exactly one of these is true, and each accepted press flips both, so presses
	/// must alternate right, left, right and so on.
	/// </summary>
	private bool activo_der;
	private bool activo_izq;
	/// <summary>
	/// Cycles 0→1→2→3→0 over four accepted presses. Right presses move it 0→1 and 2→3, left presses
	/// move it 1→2 and 3→0, and each step selects one of s1..s4.
	/// </summary>
	private int estado_santa;
	public AudioSource izq;
	public AudioSource der;
	/// <summary>
	/// The four sprite names for the chosen skin, filled in Start.
	/// </summary>
	string s1,s2,s3,s4;
	public GameObject instrucciones;
	public GameObject cuenta_atras;
	public tk2dUIItem ok;
	
	private ParsePlugin parsePlugin;
	
	
	void Awake()
	{
		// Keeps Update idle, with no countdown and no Escape handling, until the delay started by
		// the ok button ends.
		GlobalVar.isPlaying = false;
		ok.gameObject.GetComponent<tk2dUIItem>().OnClick += okPulsado;
	}
	
	void okPulsado()
	{
		instrucciones.SetActive(false);
		cuenta_atras.SetActive(true);
		StartCoroutine(play(2F));
		
	}
	
	IEnumerator play(float delay)
	{
		yield return new WaitForSeconds(delay);
		GlobalVar.isPlaying = true;
		// Handlers are attached only after the delay, so presses during the instructions or
		// countdown do nothing. OnUp means a press counts on release.
		boton_der.gameObject.GetComponent<tk2dUIItem>().OnUp += derPulsado;
		boton_izq.gameObject.GetComponent<tk2dUIItem>().OnUp += izqPulsado;
		pause.gameObject.GetComponent<tk2dUIItem>().OnClick += pausePulsado;
	}
	
	void Start () {
		
		parsePlugin=GameObject.Find("ParseInitializeBehaviour").GetComponent<ParsePlugin>();
		
		//Se inicializan los anuncios
		parsePlugin.llamadaBanner(ParsePlugin.PosicionBanner.DOWN);
		
		GlobalVar.juego = 2;
		
		// Skin thresholds: below 500 gives 1, 500 through 1500 inclusive gives 2, above 1500 gives
		// 3. For example, 1500 gives 2 and 1501 gives 3.
		if(GlobalVar.best_score_general<500)
			GlobalVar.skin=1;
		else if(GlobalVar.best_score_general>=500&&GlobalVar.best_score_general<=1500)
			GlobalVar.skin=2;
		else
			GlobalVar.skin=3;
		
		switch(GlobalVar.skin)
		{
		case 1:
			santa.gameObject.GetComponent<tk2dSprite>().SetSprite("santa1_3");
			s1="santa1_1"; s2="santa1_2"; s3="santa1_3"; s4="santa1_4";
			break;
		case 2:
			santa.gameObject.GetComponent<tk2dSprite>().SetSprite("santa2_3");
			s1="santa2_1"; s2="santa2_2"; s3="santa2_3"; s4="santa2_4";
			break;
		case 3:
			santa.gameObject.GetComponent<tk2dSprite>().SetSprite("santa3_3");
			s1="santa3_1"; s2="santa3_2"; s3="santa3_3"; s4="santa3_4";
			break;
		default:
			break;
		}
		
		GlobalVar.best_score_cinta = PlayerPrefs.GetInt("best_score_cinta", 0);
		best.text = "" + GlobalVar.best_score_cinta + " m";
		int minutes=0;
		int seconds=0;
		// For example, with 75.4 s left: 75.4/60 = 1.25, which becomes 1, and (int)75.4 = 75 % 60
		// = 15, which shows "1:15".
		minutes = (int)(GlobalVar.tiempo_cinta / 60) %60;
		seconds = ((int)GlobalVar.tiempo_cinta / 1) %60;
		time.text=string.Format("{0:0}:{1:00}", minutes, seconds);
		distance.text="" + GlobalVar.distance_cinta + " m";
		// The right button is the first press accepted.
		activo_der = true;
		activo_izq = false;
		estado_santa = 0;
		sudor.SetActive(false);
		
		// When the shared flag is set, an interstitial is requested and the flag is cleared.
		// Otherwise the flag is set, so the next start that checks it will request one.
		if(Inicio_Controlador.lanzapubli)
		{
			//llamadaPubliIntersticial
			parsePlugin.llamadaPubliInterstitial();
			Inicio_Controlador.lanzapubli=false;
		}
		else
		{
			Inicio_Controlador.lanzapubli=true;
		}
		
		
	}
	
	void Update(){
		
		// SE GESTIONA EL SONIDO SIN MOVER LAS FUENTES
		if(GlobalVar.sound == true)
			AudioListener.pause = false;
		else
			AudioListener.pause = true;
		
		if(GlobalVar.isPlaying)
		{
			// Resets the shared time and distance before leaving, and clears the ad flag so the
			// next scene start that checks it does not request an interstitial.
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				reiniciarPartida();
				Inicio_Controlador.lanzapubli=false;
				Application.LoadLevel("Seleccion");
			}
			//enmarcha tiempo
			if(!GlobalVar.gameover)
			{
				// Time.deltaTime is scaled, so the Time.timeScale of 0 set by pausePulsado also
				// freezes this countdown.
				GlobalVar.tiempo_cinta -= Time.deltaTime;
				
				int minutes=0;
				int seconds=0;
				minutes = (int)(GlobalVar.tiempo_cinta / 60) %60;
				seconds = ((int)GlobalVar.tiempo_cinta / 1) %60;
				time.text=string.Format("{0:0}:{1:00}", minutes, seconds);
				if(GlobalVar.tiempo_cinta <= 0)
				{
					GlobalVar.gameover = true;
				}
			}
			// Runs every frame while gameover stays true. The record is written only when distance
			// exceeds it, so after the first write the values are equal and no further saves
			// happen.
			if(GlobalVar.gameover)
			{
				if(GlobalVar.distance_cinta>GlobalVar.best_score_cinta)
				{
					GlobalVar.best_score_cinta = GlobalVar.distance_cinta;
					PlayerPrefs.SetInt("best_score_cinta", GlobalVar.best_score_cinta);
					PlayerPrefs.Save();
				}
				UI_GAMEOVER.SetActive(true);
				GlobalVar.pause=true;
			}
			distance.text="" + GlobalVar.distance_cinta + " m";
			
		}
		
	}
	
	/// <summary>
	/// Static so other scripts can reset the round. It restores 30 seconds and zero distance, but
	/// leaves the best score, pause flag and time scale alone.
	/// </summary>
	public static void reiniciarPartida()
	{
		GlobalVar.gameover = false;
		GlobalVar.tiempo_cinta = 30F;
		GlobalVar.distance_cinta = 0;
	}
	
	
	/// <summary>
	/// Only enters pause. Time.timeScale 0 also stalls scaled timers, but leaving pause is not
	/// handled here.
	/// </summary>
	void pausePulsado()
	{
		if(!GlobalVar.pause)
		{
			GlobalVar.pause=true;
			Time.timeScale=0;
			UI_PAUSE.SetActive(true);
		}
	}
	
	void derPulsado()
	{
		// Also rejects presses after game over, because Update sets GlobalVar.pause once gameover
		// is true.
		if(activo_der && !GlobalVar.pause)
		{
			boton_der.gameObject.GetComponent<tk2dSprite>().SetSprite("der_boton_reposo");
			boton_izq.gameObject.GetComponent<tk2dSprite>().SetSprite("izq_boton_activo");
			GlobalVar.distance_cinta += 10;
			activo_der = false;
			activo_izq = true;
			if(estado_santa==0)
			{
				santa.gameObject.GetComponent<tk2dSprite>().SetSprite("" + s1);
				estado_santa=1;
			}
			if(estado_santa==2)
			{
				santa.gameObject.GetComponent<tk2dSprite>().SetSprite("" + s3);
				estado_santa=3;
			}
			der.Play();
		}
		
	}
	
	void izqPulsado()
	{
		if(activo_izq && !GlobalVar.pause)
		{
			boton_der.gameObject.GetComponent<tk2dSprite>().SetSprite("der_boton_activo");
			boton_izq.gameObject.GetComponent<tk2dSprite>().SetSprite("izq_boton_reposo");
			GlobalVar.distance_cinta += 10;
			activo_der = true;
			activo_izq = false;
			if(estado_santa==1)
			{
				santa.gameObject.GetComponent<tk2dSprite>().SetSprite("" + s2);
				estado_santa=2;
				// The sweat effect is stopped and hidden on the 1→2 step and shown and played on
				// the 3→0 step.
				sudor.GetComponent<GAF.Core.GAFMovieClip>().stop();
				sudor.SetActive(false);
			}
			if(estado_santa==3)
			{
				santa.gameObject.GetComponent<tk2dSprite>().SetSprite("" + s4);
				sudor.SetActive(true);
				sudor.GetComponent<GAF.Core.GAFMovieClip>().play();
				estado_santa=0;
			}
			izq.Play();
		}
		
	}
	
}
