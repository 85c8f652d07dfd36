using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The example host: does Unity's part, loading level 0 and then playing the user's part from
/// commands, one a line (# starts a comment).
/// </summary>
public static class Anfitrion {

	static void Main() {
		// An orientation given before any other command is the device's when the game starts.
		string linea;
		while ((linea = Console.ReadLine()) != null && (linea.Split('#')[0].Trim() == "" || linea.StartsWith("orientation"))) {
			Ejecutar(linea);
		}
		Iniciar(0);
		for (; linea != null; linea = Console.ReadLine()) {
			Ejecutar(linea);
		}
	}

	/// <summary>A new run that starts at the given level.</summary>
	public static void Iniciar(int nivel) {
		Motor.Reiniciar();
		Motor.Niveles = Niveles.Nombres;
		Motor.Construir = Niveles.Construir;
		Application.LoadLevel(nivel);
		Paso();
	}

	public static void Ejecutar(string linea) {
		string[] p = linea.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) {
			return;
		}
		Console.WriteLine("> " + string.Join(" ", p));
		GameObject objeto = null;
		if ((p[0] == "click" || p[0] == "send") && (objeto = GameObject.Find(p[1])) == null) {
			Console.WriteLine("no active object " + p[1]);
			return;
		}
		switch (p[0]) {
			case "click":
				objeto.GetComponent<tk2dUIItem>().Pulsar();
				Paso();
				break;
			case "tap":
				Input.mousePosition = new Vector3(Numero(p[1]), Numero(p[2]), 0);
				Input.tap = true;
				Paso();
				break;
			case "key":
				Input.tecla = Enum.Parse<KeyCode>(p[1]);
				Paso();
				break;
			case "tilt":
				Input.acceleration = new Vector3(Numero(p[1]), 0, 0);
				Paso();
				break;
			case "wait":
				for (int i = (int)Math.Round(Numero(p[1]) / Motor.Frame); i > 0; i--) {
					Paso();
				}
				break;
			case "orientation":
				Screen.orientation = Enum.Parse<ScreenOrientation>(p[1]);
				break;
			case "send":
				// An argument that names an object is its Collider, or a Collision for OnCollisionEnter.
				string texto = p.Length > 3 ? string.Join(" ", p.Skip(3)) : null;
				GameObject otro = texto == null ? null : GameObject.Find(texto);
				object arg = otro == null ? texto : p[2] == "OnCollisionEnter" ? new Collision() : otro.GetComponent<Collider>();
				objeto.SendMessage(p[2], arg);
				Paso();
				break;
			case "answer":
				DialogManager.Instance.Responder(p[1] == "yes");
				Paso();
				break;
			case "show":
				Mostrar();
				break;
			default:
				Console.WriteLine("unknown command " + p[0]);
				break;
		}
	}

	/// <summary>One frame, and the first frame of a level that it loaded.</summary>
	static void Paso() {
		if (Motor.Paso()) {
			Motor.Paso();
		}
	}

	static float Numero(string texto) {
		return float.Parse(texto, CultureInfo.InvariantCulture);
	}

	/// <summary>The level and each active object, with its text, sprite, animation and position.</summary>
	static void Mostrar() {
		Console.WriteLine("== level " + Application.loadedLevel + " " + Niveles.Nombres[Application.loadedLevel]);
		foreach (GameObject g in Motor.Objetos()) {
			string linea = "  " + g.name;
			TextMesh texto = g.GetComponent<TextMesh>();
			tk2dSprite sprite = g.GetComponent<tk2dSprite>();
			tk2dSpriteAnimator animacion = g.GetComponent<tk2dSpriteAnimator>();
			Rigidbody cuerpo = g.GetComponent<Rigidbody>();
			Renderer renderer = g.GetComponent<Renderer>();
			if (texto != null) {
				linea += " text=\"" + texto.text.Replace("\n", " / ") + "\"";
			}
			if (sprite != null) {
				linea += " sprite=" + sprite.sprite;
			}
			if (animacion != null) {
				linea += " clip=" + animacion.clip + " " + animacion.estado;
			}
			if (cuerpo != null) {
				linea += string.Format(CultureInfo.InvariantCulture, " x={0:0.00} vx={1:0.00}", g.transform.position.x, cuerpo.velocity.x);
			}
			if (renderer != null && !renderer.enabled) {
				linea += " (hidden)";
			}
			Console.WriteLine(linea);
		}
	}
}
