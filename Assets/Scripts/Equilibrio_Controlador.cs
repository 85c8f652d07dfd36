/*
 * Runs a tilt-balance round. Sideways device acceleration pushes one of three physics bodies, and
 * the score is how long the round lasts while gravity and push strength rise every 5 seconds. The
 * ok button starts a countdown, after which play sets GlobalVar.isPlaying, wires the pause button
 * and turns on gravity. Update counts into GlobalVar.tiempo_equilibrio until GlobalVar.gameover
 * turns true. From then on, each frame saves a better time, freezes the body and shows the
 * game-over panel.
 */
using UnityEngine;
using System.Collections;

public class Equilibrio_Controlador : MonoBehaviour {

	public TextMesh time;
	public TextMesh best;
	public GameObject pause;
	public GameObject santa1,santa2,santa3;
	public GameObject flecha_izq, flecha_der;

	private GameObject santa;

	public float velocidad = 0.5f;
	private float speed = 10.0f;
	private float traslationX;
	private float traslationY;

	private string lado;

	public GameObject UI_PAUSE, UI_GAMEOVER;
	public GameObject instrucciones, cuenta_atras;

	public tk2dUIItem ok;

	private ParsePlugin parsePlugin;



	void Awake(){
		GlobalVar.isPlaying=false;
		ok.gameObject.GetComponent<tk2dUIItem>().OnClick+=okPulsado;
	}
	
	private void okPulsado(){

		instrucciones.SetActive(false);
		cuenta_atras.SetActive(true);
		StartCoroutine(play(2.0f));
	
	}

	IEnumerator play(float delay) {
		yield return new WaitForSeconds(delay);
		GlobalVar.isPlaying=true;
		
		// The pause handler is attached only here, so pause taps during the instructions and
		// countdown do nothing.
		pause.gameObject.GetComponent<tk2dUIItem>().OnClick+=pausePulsado;
		
		santa.GetComponent<Rigidbody>().useGravity = true;
	}
	
	void Start () {

		parsePlugin=GameObject.Find("ParseInitializeBehaviour").GetComponent<ParsePlugin>();
		parsePlugin.llamadaBanner(ParsePlugin.PosicionBanner.PosicionBannerSmartInferior);
		
		GlobalVar.juego = 3;
		GlobalVar.gameover = false;

		// Below 500 gives skin 1, 500 through 1500 gives 2, and anything above gives 3; 1500 still
		// gives 2.
		if(GlobalVar.best_score_general<500){
			GlobalVar.skin=1;
		}else if(GlobalVar.best_score_general>=500 && GlobalVar.best_score_general<=1500){
			GlobalVar.skin=2;
		}else{
			GlobalVar.skin=3;
		}

		switch(GlobalVar.skin){
			case 1:
				santa1.SetActive(true);
				santa2.SetActive(false);
				santa3.SetActive(false);
				santa = santa1;
			break;
			case 2:
				santa1.SetActive(false);
				santa2.SetActive(true);
				santa3.SetActive(false);
				santa = santa2;
			break;
			case 3:
				santa1.SetActive(false);
				santa2.SetActive(false);
				santa3.SetActive(true);
				santa = santa3;
			break;
		}

		santa.GetComponent<Rigidbody>().useGravity = false;

		GlobalVar.best_score_equilibrio = PlayerPrefs.GetFloat("best_score_equilibrio",0.0f);
		
		best.text=string.Format("{0:0}", GlobalVar.best_score_equilibrio)+" sec";
		
		time.text= "0:00";

		flecha_izq.SetActive(false);
		flecha_der.SetActive(false);

		// The flag flips on every entry, so the interstitial runs only on every other Start.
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

		// Si no estamos jugando, nos vamos
		if (!GlobalVar.isPlaying)
			return;

		// Gravity steps from -40 at 5 s or less down to -80 past 20 s, adding -10 for each
		// 5-second band.
		if(GlobalVar.tiempo_equilibrio <= 5.0f){
			Physics.gravity = new Vector3(0, -40.0f, 0);
		}else if(GlobalVar.tiempo_equilibrio > 5.0f && GlobalVar.tiempo_equilibrio <= 10.0f){
			Physics.gravity = new Vector3(0, -50.0f, 0);
		}else if(GlobalVar.tiempo_equilibrio > 10.0f && GlobalVar.tiempo_equilibrio <= 15.0f){
			Physics.gravity = new Vector3(0, -60.0f, 0);
		}else if(GlobalVar.tiempo_equilibrio > 15.0f && GlobalVar.tiempo_equilibrio <= 20.0f){
			Physics.gravity = new Vector3(0, -70.0f, 0);
		}else if(GlobalVar.tiempo_equilibrio > 20.0f){
			Physics.gravity = new Vector3(0, -80.0f, 0);
		}

		// With velocidad at 0.5 this is acceleration.x times 15, so a tilt of 0.2 gives 3.
		traslationX = Input.acceleration.x * velocidad * speed * 3.0f;

		if(GlobalVar.pause){
			
			
		}else{
			// No push is added while horizontal speed is beyond 10 in either direction, which caps
			// how fast tilting can accelerate the body.
			if(santa.gameObject.GetComponent<Rigidbody>().velocity.x > 10.0f || santa.gameObject.GetComponent<Rigidbody>().velocity.x < -10.0f){
				
			}else{
				// The force factor follows the same bands as gravity, 5000 to 9000; at 7 s a
				// traslationX of 3 pushes with 18000.
				if(GlobalVar.tiempo_equilibrio <= 5.0f){
					santa.gameObject.GetComponent<Rigidbody>().AddForce ( new Vector3(traslationX*5000,0,0), ForceMode.Force);
				}else if(GlobalVar.tiempo_equilibrio > 5.0f && GlobalVar.tiempo_equilibrio <= 10.0f){
					santa.gameObject.GetComponent<Rigidbody>().AddForce ( new Vector3(traslationX*6000,0,0), ForceMode.Force);
				}else if(GlobalVar.tiempo_equilibrio > 10.0f && GlobalVar.tiempo_equilibrio <= 15.0f){
					santa.gameObject.GetComponent<Rigidbody>().AddForce ( new Vector3(traslationX*7000,0,0), ForceMode.Force);
				}else if(GlobalVar.tiempo_equilibrio > 15.0f && GlobalVar.tiempo_equilibrio <= 20.0f){
					santa.gameObject.GetComponent<Rigidbody>().AddForce ( new Vector3(traslationX*8000,0,0), ForceMode.Force);
				}else if(GlobalVar.tiempo_equilibrio > 20.0f){
					santa.gameObject.GetComponent<Rigidbody>().AddForce ( new Vector3(traslationX*9000,0,0), ForceMode.Force);
				}

			}
			
			
		}

		// Between -5 and -3 neither branch runs, so whichever arrow was shown last stays visible.
		if(santa.gameObject.transform.position.x > -3.0f){
			flecha_izq.SetActive(true);
			flecha_der.SetActive(false);
		}
		if(santa.gameObject.transform.position.x < -5.0f){
			flecha_izq.SetActive(false);
			flecha_der.SetActive(true);
		}

		//Cuando pulsamos tecla hacia atrás y que vuelva al Escenario de seleccion
		if (Input.GetKeyUp(KeyCode.Escape)){
			// Statics survive the scene load, so the round is reset first; clearing lanzapubli
			// makes the next Start skip the interstitial.
			reiniciarPartida();
			Inicio_Controlador.lanzapubli = false;
			Application.LoadLevel("Seleccion");
		}



		// Contador
		if (!GlobalVar.gameover) {
			GlobalVar.tiempo_equilibrio += Time.deltaTime;
			
			int minutes = 0;
			int segundos = 0;
			
			// The cast binds to tiempo_equilibrio before dividing, so 75.4 s becomes 75, giving 1
			// minute and 15 seconds, shown as 1:15.
			minutes = (int)GlobalVar.tiempo_equilibrio / 60 % 60;
			segundos = (int)GlobalVar.tiempo_equilibrio / 1 % 60;

			time.text=string.Format("{0:0}:{1:00}", minutes, segundos);
		}

		// Reaccion al fin del juego
		if (GlobalVar.gameover)
		{
			if(GlobalVar.tiempo_equilibrio>GlobalVar.best_score_equilibrio){
				GlobalVar.best_score_equilibrio = GlobalVar.tiempo_equilibrio;
				PlayerPrefs.SetFloat("best_score_equilibrio", GlobalVar.best_score_equilibrio);
				PlayerPrefs.Save();
			}

			santa.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			
			UI_GAMEOVER.SetActive(true);
			
			GlobalVar.pause=true;
			
		}
	}

	/// <summary>
	/// Applies an instant sideways push of cantidad: to the left when lado is "izq", otherwise to
	/// the right.
	/// </summary>
	private void fuerzas(float cantidad, string lado)
	{
		Debug.Log (lado);
		if (lado.Equals("izq")) {
			santa.gameObject.GetComponent<Rigidbody>().AddForce (new Vector3 (-cantidad, 0.0f, 0.0f), ForceMode.Impulse);
		} else {
			santa.gameObject.GetComponent<Rigidbody>().AddForce (new Vector3 (cantidad, 0.0f, 0.0f), ForceMode.Impulse);
		}
	}

	public static void reiniciarPartida()
	{
		GlobalVar.gameover = false;
		GlobalVar.tiempo_equilibrio = 0.0f;
	}
	
	private void pausePulsado(){
		
		if (!GlobalVar.pause) {
			GlobalVar.pause=true;

			// A time scale of 0 also makes Time.deltaTime 0, so the counter in Update stops along
			// with physics.
			Time.timeScale = 0;
			
			UI_PAUSE.SetActive(true);
		}
	}
	
			
}
