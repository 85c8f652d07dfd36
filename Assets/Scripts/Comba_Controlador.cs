/*
 * Runs a rope-jumping round. After the ok button and a 2 second delay, the rope animator starts
 * and a 31 second GlobalVar.tiempo_comba countdown runs in Update. A tap on empty screen makes the
 * active character jump with an upward impulse, gated by GlobalVar.saltos. Jumps are counted in
 * GlobalVar.saltos_comba by the trigger script and shown each frame. At game over the record is
 * saved to PlayerPrefs and the rope stops.
 */
using UnityEngine;
using System.Collections;

public class Comba_Controlador : MonoBehaviour {

	public TextMesh time;
	public TextMesh best;
	public TextMesh contador;

	public GameObject pause;
	public GameObject santa1, santa2, santa3;
	GameObject santa;

	public GameObject UI_PAUSE;
	public GameObject UI_GAMEOVER;

	public GameObject comba;

	public AudioSource salto;

	Ray ray;
	RaycastHit hit;

	public GameObject instrucciones;
	public GameObject cuenta_atras;
	public tk2dUIItem ok;

	private ParsePlugin parsePlugin;
	
	void Awake()
	{
		// Keeps Update idle until the countdown coroutine ends.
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
		pause.gameObject.GetComponent<tk2dUIItem>().OnClick += pausePulsado;
		// The rope animator starts only here, after the delay.
		comba.GetComponent<tk2dSpriteAnimator>().Play();
	}
	

	// Use this for initialization
	void Start () {
		
		parsePlugin=GameObject.Find("ParseInitializeBehaviour").GetComponent<ParsePlugin>();
		
		//Se inicializan los anuncios
		parsePlugin.llamadaBanner(ParsePlugin.PosicionBanner.DOWN);
		
		GlobalVar.juego = 1;
		// Physics.gravity is global, so this stronger gravity persists into later scenes unless
		// something sets it again.
		Physics.gravity = new Vector3(0, -80F, 0);
		GlobalVar.gameover = false;
		if(GlobalVar.best_score_general<500)
			GlobalVar.skin=1;
		else if(GlobalVar.best_score_general>=500&&GlobalVar.best_score_general<=1500)
			GlobalVar.skin=2;
		else
			GlobalVar.skin=3;


		switch(GlobalVar.skin)
		{
		case 1:
			santa1.SetActive(true);
			santa2.SetActive(false);
			santa3.SetActive(false);
			santa= santa1;
			break;
		case 2:
			santa1.SetActive(false);
			santa2.SetActive(true);
			santa3.SetActive(false);
			santa= santa2;
			break;
		case 3:
			santa1.SetActive(false);
			santa2.SetActive(false);
			santa3.SetActive(true);
			santa= santa3;
			break;
		default:
			break;
		}

		//mejor contador
		GlobalVar.best_score_comba = PlayerPrefs.GetInt("best_score_comba", 0);
		best.text = string.Format("{0:0}", GlobalVar.best_score_comba);
		// Placeholder until play starts. With tiempo_comba at 31, the first frame gives 30.98,
		// which becomes (int) 30 and shows "0:30".
		time.text="0:30";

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
	
	// Update is called once per frame
	void Update () {
		
		// SE GESTIONA EL SONIDO SIN MOVER LAS FUENTES
		if(GlobalVar.sound == true)
			AudioListener.pause = false;
		else
			AudioListener.pause = true;
		
		if(GlobalVar.isPlaying)
		{

			//en marcha tiempo
			if(!GlobalVar.gameover)
			{
				GlobalVar.tiempo_comba-=Time.deltaTime;
				
				int minutes=0;
				int seconds=0;
				minutes = (int)(GlobalVar.tiempo_comba / 60) %60;
				seconds = ((int)GlobalVar.tiempo_comba / 1) %60;
				time.text=string.Format("{0:0}:{1:00}", minutes, seconds);
				if(GlobalVar.tiempo_comba<=0)
				{
					GlobalVar.gameover=true;
				}
			}
			
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				reiniciarPartida();
				Inicio_Controlador.lanzapubli=false;
				Application.LoadLevel("Seleccion");
			}
			
			// The record is written only when saltos_comba exceeds it, so repeated game-over
			// frames save at most once per new record.
			if(GlobalVar.gameover)
			{
				if(GlobalVar.saltos_comba>GlobalVar.best_score_comba)
				{
					GlobalVar.best_score_comba = GlobalVar.saltos_comba;
					PlayerPrefs.SetInt("best_score_comba", GlobalVar.best_score_comba);
					PlayerPrefs.Save();
				}
				UI_GAMEOVER.SetActive(true);
				GlobalVar.pause=true;
				comba.GetComponent<tk2dSpriteAnimator>().Stop();
			}
			if(Input.GetMouseButtonDown(0)&&!GlobalVar.pause&&!GlobalVar.gameover)
			{
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				// Only taps whose ray hits no collider start a jump, so taps on collider-backed
				// objects are ignored.
				if(!Physics.Raycast(ray,out hit))
				{
					// Jumps are allowed only while saltos is 0. This raises it to 1, and further
					// taps are ignored until it returns to 0.
					if(GlobalVar.saltos == 0)
					{
						santa.GetComponent<GAF.Core.GAFMovieClip>().play();
						santa.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0F,1650F,0F), ForceMode.Impulse);
						GlobalVar.saltos++;
						salto.Play();
						
					}
				}
				
			}
			// The character's clip runs only while saltos is nonzero.
			if(GlobalVar.saltos==0)
				santa.GetComponent<GAF.Core.GAFMovieClip>().stop();
			contador.text = "" + GlobalVar.saltos_comba;
			
			
		}
		
		
	}
	
	/// <summary>
	/// Restores 31 seconds, so the first countdown frame already reads "0:30".
	/// </summary>
	public static void reiniciarPartida()
	{
		GlobalVar.gameover = false;
		GlobalVar.tiempo_comba = 31F;
		GlobalVar.saltos_comba = 0;
	}
	
	
	/// <summary>
	/// Only enters pause. Time.timeScale 0 also stops the scaled countdown.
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







}
