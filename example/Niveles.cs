/*
 * Builds each level's objects and fields in place of scene files. Anfitrion.Iniciar sets Construir
 * and Nombres into Motor, and Motor.Paso calls Construir after a pending LoadLevel has destroyed
 * the old roots, so every field set here is in place before the next frame wakes the scripts. The
 * helpers O, Con, Texto and Boton create a GameObject, which its constructor adds to Motor.Raices
 * as a root, then parent it, place it and add components. Panels built here and then deactivated
 * are skipped by Motor.Objetos and GameObject.Find until the game activates them.
 */
using UnityEngine;

/// <summary>
/// What the scene files would hold: each level's objects, with their names and inspector fields, in
/// build order.
/// </summary>
public static class Niveles {

	/// <summary>
	/// Build indexes follow this order, and LoadLevel by name looks a name up here; a name missing
	/// from the array gives index -1, for which Construir builds only the common objects.
	/// </summary>
	public static readonly string[] Nombres = { "Aviso", "Inicio", "Seleccion", "Cinta", "Comba", "Equilibrio", "Stats" };

	/// <summary>
	/// Used both for the store link in UrlAviso and for the rate dialog's nombrePaquete.
	/// </summary>
	const string Paquete = "com.example.game";

	/// <summary>
	/// The cases 0 to 6 match the order of Nombres, and Comunes runs first for every index.
	/// </summary>
	public static void Construir(int nivel) {
		Comunes();
		switch (nivel) {
			case 0: Aviso(); break;
			case 1: Inicio(); break;
			case 2: Seleccion(); break;
			case 3: Cinta(); break;
			case 4: Comba(); break;
			case 5: Equilibrio(); break;
			case 6: Stats(); break;
		}
	}

	/// <summary>The ad objects and the camera that every level has.</summary>
	static void Comunes() {
		// ParsePlugin.Awake copies these fields into GlobalPublicidad on the first frame of the
		// level. In Interstitials, admob is index 0 and is tried first; tapjoy is index 1.
		ParsePlugin parse = Con<ParsePlugin>("ParseInitializeBehaviour");
		parse.Ad_Unit_ID = "ad-unit-id";
		parse.UrlAviso = "market://details?id=" + Paquete;
		parse.Interstitials = new[] { "admob", "tapjoy" };
		// isLoading starts true, so LoadingScript shows this Renderer on each Update until a
		// script clears the flag.
		Con<Renderer>("Loading").gameObject.AddComponent<LoadingScript>().isLoading = true;
		// ParsePlugin finds "AdMob" and "tapJoy" by name, so these names must match the strings it
		// passes to GameObject.Find.
		Con<AdMobPlugin>("AdMob").gameObject.AddComponent<AdMobGameObject>();
		tapJoyConnect tapjoy = Con<tapJoyConnect>("tapJoy");
		tapjoy.appId = "app-id";
		tapjoy.secretKey = "secret-key";
		Con<ShowSharePlugin>("Share");
		// Camera.main looks for the tag MainCamera, and ScreenPointToRay takes its z of -10 as the
		// ray's origin.
		GameObject camara = O("Main Camera", null, 0, 0, -10);
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
	}

	static void Aviso() {
		// The version dialog has a camera of its own, with its parts as children.
		GameObject aviso = O("VersionDialog");
		aviso.AddComponent<Camera>();
		aviso.AddComponent<VersionDialogPlugin>();
		O("BGTransparent", aviso);
		O("BG", aviso);
		O("BG2", aviso);
		Texto("TxtTituloAviso", aviso, 0, 2);
		Texto("TxtCuerpoAviso", aviso);
		// BtnOk gets both a collider and a renderer. With the default scale of 1 at the origin,
		// its raycast box spans -0.5 to 0.5 in x and y.
		O("BtnOk", aviso).AddComponent<Collider>().gameObject.AddComponent<Renderer>();
		// At (2.2, 2.2) with scale 0.5, the box spans 1.95 to 2.45. At z -1 it would win a raycast
		// over BtnOk, but its collider and renderer start disabled until a script enables them.
		GameObject cerrar = O("BtnCloseAviso", aviso, 2.2f, 2.2f, -1);
		cerrar.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		cerrar.AddComponent<Collider>().enabled = false;
		cerrar.AddComponent<Renderer>().enabled = false;
	}

	static void Inicio() {
		Inicio_Controlador inicio = Con<Inicio_Controlador>("Inicio");
		// At (0, 0), the tap button's unit box covers the centre of the screen.
		inicio.tap = Boton("tap", null, 0, 0);
		inicio.sound = Boton("sound", null, 4, 7, "sound_on").gameObject;
		Con<AudioSource>("Musica");
	}

	static void Seleccion() {
		Seleccion_Controlador seleccion = Con<Seleccion_Controlador>("Seleccion");
		seleccion.cinta = Boton("cinta", null, -3, 2);
		seleccion.comba = Boton("comba", null, 0, 2);
		seleccion.equi = Boton("equi", null, 3, 2);
		seleccion.stats = Boton("stats", null, -3, -2);
		seleccion.coming = Boton("coming", null, 3, -2);
		// ui2 has no components. Its ok child is hidden whenever ui2 is inactive, because
		// Motor.Activos does not descend below an inactive object.
		seleccion.ui2 = O("ui2");
		seleccion.ok = Boton("ok", seleccion.ui2, 0, -3);
	}

	static void Cinta() {
		Cinta_Controlador cinta = Con<Cinta_Controlador>("Cinta");
		cinta.santa = Con<tk2dSprite>("santa").gameObject;
		cinta.sudor = Con<GAF.Core.GAFMovieClip>("sudor").gameObject;
		cinta.boton_der = Boton("boton_der", null, 3, -5, "der_boton_activo").gameObject;
		cinta.boton_izq = Boton("boton_izq", null, -3, -5, "izq_boton_reposo").gameObject;
		cinta.pause = Boton("pause", null, 4, 7).gameObject;
		cinta.distance = Texto("distance", null, 0, 6);
		cinta.time = Texto("time", null, -3, 7);
		cinta.best = Texto("best", null, 3, 6);
		cinta.izq = Con<AudioSource>("izq");
		cinta.der = Con<AudioSource>("der");
		// Each game level gets its own pause and game-over panels, built while active and then
		// hidden.
		cinta.UI_PAUSE = Pausa();
		cinta.UI_GAMEOVER = FinDeJuego();
		(cinta.instrucciones, cinta.ok, cinta.cuenta_atras) = Instrucciones();
	}

	static void Comba() {
		Comba_Controlador comba = Con<Comba_Controlador>("Comba");
		comba.time = Texto("time", null, -3, 7);
		comba.best = Texto("best", null, 3, 6);
		comba.contador = Texto("contador", null, 0, 6);
		comba.pause = Boton("pause", null, 4, 7).gameObject;
		(comba.santa1, comba.santa2, comba.santa3) = (Santa("santa1", 0, -2), Santa("santa2", 0, -2), Santa("santa3", 0, -2));
		// All three santas get a GAFMovieClip and a SantaSaltos script, and Comba holds references
		// to the same three objects as the controller.
		foreach (GameObject santa in new[] { comba.santa1, comba.santa2, comba.santa3 }) {
			santa.AddComponent<GAF.Core.GAFMovieClip>();
			santa.AddComponent<SantaSaltos>();
		}
		// With scale (8, 0.5) at y -3, the floor's box spans x from -4 to 4 and y from -3.25 to
		// -2.75. The santas start at y -2, just above it.
		O("suelo", null, 0, -3).AddComponent<Collider>().transform.localScale = new Vector3(8, 0.5f, 1);
		O("sup", null, 0, 4).AddComponent<Collider>();
		O("inf", null, 0, -4).AddComponent<Collider>();
		comba.comba = O("comba");
		comba.comba.AddComponent<tk2dSpriteAnimator>();
		Comba cuerda = comba.comba.AddComponent<Comba>();
		cuerda.comba = comba.comba;
		cuerda.santa1 = comba.santa1;
		cuerda.santa2 = comba.santa2;
		cuerda.santa3 = comba.santa3;
		cuerda.golpe = Con<AudioSource>("golpe");
		comba.salto = Con<AudioSource>("salto");
		comba.UI_PAUSE = Pausa();
		comba.UI_GAMEOVER = FinDeJuego();
		(comba.instrucciones, comba.ok, comba.cuenta_atras) = Instrucciones();
	}

	static void Equilibrio() {
		Equilibrio_Controlador equilibrio = Con<Equilibrio_Controlador>("Equilibrio");
		equilibrio.time = Texto("time", null, -3, 7);
		equilibrio.best = Texto("best", null, 3, 6);
		equilibrio.pause = Boton("pause", null, 4, 7).gameObject;
		(equilibrio.santa1, equilibrio.santa2, equilibrio.santa3) = (Santa("santa1", -4, 0), Santa("santa2", -4, 0), Santa("santa3", -4, 0));
		equilibrio.flecha_izq = Con<tk2dSprite>("flecha_izq").gameObject;
		equilibrio.flecha_der = Con<tk2dSprite>("flecha_der").gameObject;
		// At x -4 with width 8, this floor spans x from -8 to 0, under santas that start at x -4.
		GameObject suelo = O("suelo", null, -4, -6);
		suelo.AddComponent<Collider>().transform.localScale = new Vector3(8, 0.5f, 1);
		// The SantaEquilibrio script sits on the floor, not on a santa, and gets the ouch sound.
		suelo.AddComponent<SantaEquilibrio>().ouch = Con<AudioSource>("ouch");
		equilibrio.UI_PAUSE = Pausa();
		equilibrio.UI_GAMEOVER = FinDeJuego();
		(equilibrio.instrucciones, equilibrio.ok, equilibrio.cuenta_atras) = Instrucciones();
	}

	static void Stats() {
		Stats_Controlador stats = Con<Stats_Controlador>("Stats");
		stats.santa_ahora = Con<tk2dSprite>("santa_ahora");
		stats.cor1 = Con<tk2dSprite>("cor1");
		stats.cor2 = Con<tk2dSprite>("cor2");
		stats.cor3 = Con<tk2dSprite>("cor3");
		stats.cor4 = Con<tk2dSprite>("cor4");
		stats.lost_calories = Texto("lost_calories", null, 0, 4);
		stats.skip_text = Texto("skip_text", null, -3, 0);
		stats.run_text = Texto("run_text", null, 0, 0);
		stats.bal_text = Texto("bal_text", null, 3, 0);
		stats.skip_med = Con<tk2dSprite>("skip_med");
		stats.run_med = Con<tk2dSprite>("run_med");
		stats.bal_med = Con<tk2dSprite>("bal_med");
	}

	/// <summary>The pause panel of the games, hidden until their pause button opens it.</summary>
	static GameObject Pausa() {
		GameObject panel = O("UI_PAUSE");
		Pause_Controlador pausa = panel.AddComponent<Pause_Controlador>();
		pausa.resume = Boton("resume", panel, 0, 2);
		pausa.restar = Boton("restar", panel, 0, 0);
		pausa.mainmenu = Boton("mainmenu", panel, 0, -2);
		pausa.sound = Boton("sound", panel, 0, -4, "soundon").gameObject;
		// None of the panel's scripts has woken yet, so deactivating it here triggers no
		// OnDisable.
		panel.SetActive(false);
		return panel;
	}

	/// <summary>The game-over panel of the games, hidden until the game ends, with the votar prefab.</summary>
	static GameObject FinDeJuego() {
		GameObject panel = O("UI_GAMEOVER");
		GameOver_Controlador fin = panel.AddComponent<GameOver_Controlador>();
		fin.score = Texto("score", panel, 0, 2);
		fin.calor = Texto("calor", panel, 0, 0);
		fin.medalla = Con<tk2dSprite>("medalla", panel);
		fin.again = Boton("again", panel, -2, -3);
		fin.main = Boton("main", panel, 2, -3);
		// votar is taken out of Motor.Raices, so Find, the frame loop and level unloading never
		// reach it or its children. It acts only as a prefab until Instantiate copies it, and the
		// copy joins the level as a new root.
		fin.votar = O("votar", null, 0, 0, -2);
		Motor.Raices.Remove(fin.votar);
		// Setting the parent moves DialogRate from the roots into votar's children.
		GameObject dialogo = O("DialogRate", fin.votar);
		dialogo.AddComponent<Camera>();
		dialogo.AddComponent<DialogRatePlugin>().nombrePaquete = Paquete;
		O("BGTransparent", dialogo);
		O("BG", dialogo);
		O("Stars", dialogo);
		Texto("TxtTitulo", dialogo, 0, 0).text = "Rate this app";
		O("BtnValorar", dialogo).AddComponent<Collider>();
		O("BtnNo", dialogo).AddComponent<Collider>();
		panel.SetActive(false);
		return panel;
	}

	/// <summary>The instructions with their ok button, and the countdown, hidden until ok.</summary>
	static (GameObject, tk2dUIItem, GameObject) Instrucciones() {
		GameObject instrucciones = O("instrucciones");
		GameObject cuenta = O("cuenta_atras");
		// Only the countdown is hidden; the instructions stay visible with their ok button.
		cuenta.SetActive(false);
		return (instrucciones, Boton("ok", instrucciones, 0, -3), cuenta);
	}

	/// <summary>
	/// The rigidbody keeps the default useGravity. With mass 100, an impulse of (0, 1000, 0) adds
	/// 1000 × 1 / 100 = 10 to the y velocity.
	/// </summary>
	static GameObject Santa(string nombre, float x, float y) {
		GameObject santa = O(nombre, null, x, y);
		santa.AddComponent<Collider>();
		santa.AddComponent<Rigidbody>().mass = 100;
		return santa;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. For
	/// example, (2.2, 2.2, -1) under a parent at the origin is also the world position.
	/// </summary>
	static GameObject O(string nombre, GameObject padre = null, float x = 0, float y = 0, float z = 0) {
		GameObject objeto = new GameObject(nombre);
		if (padre != null) {
			objeto.transform.parent = padre.transform;
		}
		objeto.transform.localPosition = new Vector3(x, y, z);
		return objeto;
	}

	/// <summary>
	/// new() is needed because GameObject.AddComponent&lt;T&gt; constructs the component itself.
	/// </summary>
	static T Con<T>(string nombre, GameObject padre = null) where T : Component, new() {
		return O(nombre, padre).AddComponent<T>();
	}

	static TextMesh Texto(string nombre, GameObject padre, float x = 0, float y = 0) {
		return O(nombre, padre, x, y).AddComponent<TextMesh>();
	}

	/// <summary>A 2D Toolkit button with its collider, and its sprite where the game changes it.</summary>
	static tk2dUIItem Boton(string nombre, GameObject padre, float x, float y, string sprite = null) {
		GameObject boton = O(nombre, padre, x, y);
		boton.AddComponent<Collider>();
		if (sprite != null) {
			boton.AddComponent<tk2dSprite>().SetSprite(sprite);
		}
		return boton.AddComponent<tk2dUIItem>();
	}
}
