// Stand-in for the Unity player loop, driven by the host: the level's objects, one frame at a time,
// the loading of levels, and the record of the calls made to the device and the ad networks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Motor {
		/// <summary>Seconds in one frame, before Time.timeScale.</summary>
		public const float Frame = 0.02f;
		/// <summary>The level's root objects; a prefab that the host builds is taken out of it.</summary>
		public static List<GameObject> Raices = new List<GameObject>();
		/// <summary>Calls to the device and the ad networks, sounds, URLs and quits, in order.</summary>
		public static List<string> Registro = new List<string>();
		/// <summary>Level names in build order, and the host's builder of a level.</summary>
		public static string[] Niveles = new string[0];
		public static Action<int> Construir;
		internal static int? nivelPendiente;

		class Rutina {
			public MonoBehaviour duenio;
			public IEnumerator pasos;
			public float espera;
		}
		static List<Rutina> corrutinas = new List<Rutina>();

		public static void Registrar(string linea) {
			Registro.Add(linea);
			Console.WriteLine(linea);
		}

		/// <summary>A new run: no objects, record, saved prefs or pending load, and the engine's defaults.</summary>
		public static void Reiniciar() {
			foreach (GameObject g in Raices.ToList()) {
				g.Destruir();
			}
			Registro.Clear();
			corrutinas.Clear();
			PlayerPrefs.valores.Clear();
			nivelPendiente = null;
			Time.timeScale = 1;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			AudioListener.pause = false;
		}

		/// <summary>One frame: Awake for the new scripts of active objects, Start before a script's first
		/// Update, Update, coroutines, rigidbodies, then a pending LoadLevel. True when a level was loaded.</summary>
		public static bool Paso() {
			List<MonoBehaviour> nuevos;
			while ((nuevos = Scripts().Where(m => !m.despierto).ToList()).Count > 0) {
				foreach (MonoBehaviour m in nuevos.Where(m => Vivo(m) && !m.despierto)) {
					m.despierto = true;
					m.Llamar("Awake");
				}
			}
			foreach (MonoBehaviour m in Scripts().Where(m => Vivo(m) && m.despierto && !m.iniciado && m.enabled)) {
				m.iniciado = true;
				m.Llamar("Start");
			}
			foreach (MonoBehaviour m in Scripts().Where(m => Vivo(m) && m.iniciado && m.enabled)) {
				m.Llamar("Update");
			}
			foreach (Rutina r in corrutinas.ToList()) {
				r.espera -= Time.deltaTime;
				if (!Vivo(r.duenio) || r.espera <= 0 && !Avanzar(r)) {
					corrutinas.Remove(r);
				}
			}
			foreach (Rigidbody r in Componentes<Rigidbody>().ToList()) {
				r.Mover(Time.deltaTime);
			}
			Input.tap = false;
			Input.tecla = KeyCode.None;
			Input.acceleration = new Vector3(0, 0, 0);
			if (nivelPendiente is int nivel) {
				nivelPendiente = null;
				foreach (GameObject g in Raices.ToList().Where(g => !g.conservado)) {
					g.Destruir();
				}
				Application.loadedLevel = nivel;
				Construir(nivel);
				return true;
			}
			return false;
		}

		/// <summary>Runs the coroutine to its first yield; it goes on while its object is active.</summary>
		internal static void Corrutina(MonoBehaviour duenio, IEnumerator pasos) {
			Rutina r = new Rutina { duenio = duenio, pasos = pasos };
			if (Avanzar(r)) {
				corrutinas.Add(r);
			}
		}

		static bool Avanzar(Rutina r) {
			if (!r.pasos.MoveNext()) {
				return false;
			}
			r.espera = r.pasos.Current is WaitForSeconds w ? w.segundos : 0;
			return true;
		}

		internal static void Desactivar(GameObject g) {
			foreach (MonoBehaviour m in g.GetComponentsInChildren<MonoBehaviour>().Where(m => m.despierto)) {
				m.Llamar("OnDisable");
			}
		}

		static bool Vivo(MonoBehaviour m) { return m.gameObject.activeInHierarchy; }

		/// <summary>The object and its active descendants, if it is active itself.</summary>
		internal static IEnumerable<GameObject> Activos(GameObject g) {
			if (!g.activo || g.destruido) {
				return Enumerable.Empty<GameObject>();
			}
			return new[] { g }.Concat(g.transform.hijos.ToList().SelectMany(t => Activos(t.gameObject)));
		}

		/// <summary>Every active object of the level, parents before their children.</summary>
		public static List<GameObject> Objetos() { return Raices.ToList().SelectMany(Activos).ToList(); }

		internal static List<T> Componentes<T>() { return Objetos().SelectMany(g => g.componentes.OfType<T>()).ToList(); }

		static List<MonoBehaviour> Scripts() { return Componentes<MonoBehaviour>(); }
	}
}
