// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts and the
// example host call. Objects live in Motor's level; Motor.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string nombre;
		public virtual string name { get { return nombre; } set { nombre = value; } }

		/// <summary>
		/// Only a GameObject is destroyed here, and at once; a component passed in is ignored.
		/// Unity destroys components too, and delays destruction until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object o) { (o as GameObject)?.Destruir(); }
		public static void DestroyImmediate(Object o) { Destroy(o); }
		/// <summary>
		/// A component passed in makes this cast throw. Unity accepts a component and keeps its
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).conservado = true; }

		/// <summary>A copy of the whole hierarchy, with copies of its components, added to the level.</summary>
		public static Object Instantiate(Object original) {
			GameObject copia = ((GameObject)original).Copiar(null);
			copia.name += "(Clone)";
			return copia;
		}
	}

	public class GameObject : Object {
		internal List<Component> componentes = new List<Component>();
		internal bool activo = true, destruido, conservado;
		public string tag;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Motor.Raices.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		internal bool activeInHierarchy { get { return activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name) {
			return Motor.Objetos().FirstOrDefault(g => g.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}

		public T GetComponent<T>() { return componentes.OfType<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() {
			return Motor.Activos(this).SelectMany(g => g.componentes.OfType<T>()).ToArray();
		}

		public void SetActive(bool valor) {
			if (!valor && activeInHierarchy) {
				Motor.Desactivar(this);
			}
			// Activating an object calls no OnEnable here, while Unity calls OnEnable on the
			// scripts it activates.
			activo = valor;
		}

		/// <summary>Calls that method, public or private, on each script of this object.</summary>
		public void SendMessage(string metodo, object arg = null) {
			// A method that no script has is skipped silently. Unity's default SendMessage logs an
			// error when there is no receiver.
			foreach (MonoBehaviour m in componentes.OfType<MonoBehaviour>().ToList()) {
				m.Llamar(metodo, arg);
			}
		}

		internal void Destruir() {
			if (destruido) {
				return;
			}
			if (activeInHierarchy) {
				Motor.Desactivar(this);
			}
			destruido = true;
			if (transform.parent != null) {
				transform.parent.hijos.Remove(transform);
			}
			Motor.Raices.Remove(this);
		}

		internal GameObject Copiar(Transform padre) {
			GameObject copia = new GameObject(name) { activo = activo, tag = tag };
			copia.transform.parent = padre;
			copia.transform.localPosition = transform.localPosition;
			copia.transform.localScale = transform.localScale;
			foreach (Component c in componentes.Where(c => !(c is Transform))) {
				// MemberwiseClone keeps references to the original's objects. Unity's Instantiate
				// remaps references within the copied hierarchy to the copies.
				Component nuevo = c.Clonar();
				nuevo.gameObject = copia;
				copia.componentes.Add(nuevo);
			}
			foreach (Transform t in transform.hijos) {
				t.gameObject.Copiar(copia.transform);
			}
			return copia;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Clonar() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		Transform padre;
		public List<Transform> hijos = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return padre; }
			set {
				if (padre != null) {
					padre.hijos.Remove(this);
				} else {
					Motor.Raices.Remove(gameObject);
				}
				padre = value;
				if (padre != null) {
					padre.hijos.Add(this);
				} else {
					Motor.Raices.Add(gameObject);
				}
			}
		}

		/// <summary>World position: the parent's position plus localPosition.</summary>
		public Vector3 position {
			get { return padre == null ? localPosition : padre.position + localPosition; }
			set { localPosition = padre == null ? value : value - padre.position; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool despierto, iniciado;

		public void StartCoroutine(IEnumerator rutina) { Motor.Corrutina(this, rutina); }

		public static void print(object mensaje) { Debug.Log(mensaje); }

		internal void Llamar(string metodo, object arg = null) {
			MethodInfo m = GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			}
		}
	}

	public class Collider : Behaviour { }

	public class Renderer : Behaviour { }

	public class TextMesh : Component {
		public string text = "";
		public int fontSize;
	}

	public class AudioSource : Behaviour {
		public void Play() { Motor.Registrar("[audio] " + name); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Camera : Behaviour {
		public static Camera main { get { return Motor.Componentes<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

		/// <summary>A screen point is the same point of the world in x and y.</summary>
		public Ray ScreenPointToRay(Vector3 punto) {
			return new Ray(new Vector3(punto.x, punto.y, transform.position.z));
		}
	}

	public enum ForceMode { Force, Impulse }

	public enum RigidbodyConstraints { FreezeAll = 126 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public float mass = 1;

		public void AddForce(Vector3 fuerza, ForceMode modo) {
			velocity = velocity + fuerza * ((modo == ForceMode.Impulse ? 1 : Time.deltaTime) / mass);
		}

		internal void Mover(float dt) {
			if (constraints == RigidbodyConstraints.FreezeAll) {
				velocity = new Vector3(0, 0, 0);
				return;
			}
			if (useGravity) {
				velocity = velocity + Physics.gravity * dt;
			}
			transform.position = transform.position + velocity * dt;
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		/// <summary>Hits the enabled collider whose box (position +- localScale/2 in x and y) holds the
		/// ray's origin, the nearest to the camera (lowest z).</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distancia) {
			// distancia is ignored here, while Unity's Raycast stops at that maximum distance.
			hit.collider = Motor.Componentes<Collider>()
				.Where(c => c.enabled && Math.Abs(ray.origin.x - c.transform.position.x) <= c.transform.localScale.x / 2
					&& Math.Abs(ray.origin.y - c.transform.position.y) <= c.transform.localScale.y / 2)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
			return hit.collider != null;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	/// <summary>A ray from origin along the camera's forward, +z.</summary>
	public struct Ray {
		public Vector3 origin;
		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public class Collision { }

	public class WaitForSeconds {
		internal float segundos;
		public WaitForSeconds(float segundos) { this.segundos = segundos; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Motor.Frame * timeScale; } }
	}

	public enum KeyCode { None, Escape }

	/// <summary>What the host sets lasts one frame: a tap is a press and release at mousePosition.</summary>
	public static class Input {
		public static bool tap;
		public static KeyCode tecla;
		public static Vector3 mousePosition, acceleration;

		public static bool GetMouseButtonDown(int boton) { return tap && boton == 0; }
		public static bool GetMouseButtonUp(int boton) { return tap && boton == 0; }
		public static bool GetKeyUp(KeyCode k) { return tecla == k; }
	}

	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, Landscape = 3 }

	public static class Screen {
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public enum SystemLanguage { Unknown, English, Spanish, French, Russian, Italian, Ukrainian, Turkish, Polish, Bulgarian, Portuguese, German }

	public enum RuntimePlatform { Android }

	public static class Application {
		public static int loadedLevel;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>The language of the process's UI culture (LANG), Unknown when it has no member.</summary>
		public static SystemLanguage systemLanguage {
			get {
				SystemLanguage idioma;
				string nombre = new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
				return Enum.TryParse(nombre, out idioma) ? idioma : SystemLanguage.Unknown;
			}
		}

		public static void LoadLevel(int nivel) { Motor.nivelPendiente = nivel; }
		public static void LoadLevel(string nombre) { LoadLevel(Array.IndexOf(Motor.Niveles, nombre)); }
		public static void OpenURL(string url) { Motor.Registrar("[url] " + url); }
		public static void Quit() { Motor.Registrar("[quit]"); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, object> valores = new Dictionary<string, object>();

		public static int GetInt(string clave, int defecto) { return valores.TryGetValue(clave, out object v) ? (int)v : defecto; }
		public static float GetFloat(string clave, float defecto) { return valores.TryGetValue(clave, out object v) ? (float)v : defecto; }
		public static void SetInt(string clave, int valor) { valores[clave] = valor; }
		public static void SetFloat(string clave, float valor) { valores[clave] = valor; }
		public static void Save() { }
	}

	public static class Debug {
		public static void Log(object mensaje) { Console.WriteLine(mensaje); }
	}

	/// <summary>A Java object or class on the device: each call is recorded with its class, method and arguments.</summary>
	public class AndroidJavaObject {
		protected string clase;

		internal AndroidJavaObject(string clase) { this.clase = clase; }

		public void Call(string metodo, params object[] args) { Motor.Registrar("[java] " + clase + "." + metodo + "(" + string.Join(", ", args) + ")"); }

		public T CallStatic<T>(string metodo, params object[] args) {
			Call(metodo, args);
			// Whatever the Java method returns, this gives a new object of the same class, so any
			// T other than AndroidJavaObject or its bases makes the cast throw.
			return (T)(object)new AndroidJavaObject(clase);
		}

		public void CallStatic(string metodo, params object[] args) { Call(metodo, args); }

		public T GetStatic<T>(string campo) { return (T)(object)new AndroidJavaObject(clase + "." + campo); }

		public override string ToString() { return clase; }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string clase) : base(clase) { }
	}
}
