/*
 * Runs a rate-this-app dialog. Awake lays out named children of the "DialogRate" object for the
 * current orientation. Start removes the dialog once the "Votar" preference is 1, and Update
 * handles clicks by raycasting from this object's Camera. Either button stores Votar=1 and saves
 * it, so later runs skip the dialog; only the rate button also opens the store page.
 */
using UnityEngine;

public class DialogRatePlugin : MonoBehaviour {
	private RaycastHit hit;
	public string nombrePaquete;
	// Use this for initialization
	void Awake () {
		// Only Portrait and LandscapeLeft are handled; any other orientation keeps the scene's own
		// layout. Landscape doubles the portrait x and y sizes, offsets and font size while
		// keeping depth, except the backdrop, which goes from 10x10 to 18x10.
		if(Screen.orientation == ScreenOrientation.Portrait){
			foreach(Transform t in GameObject.Find("DialogRate").GetComponentsInChildren<Transform>()){
				if(t.name.Equals("BGTransparent")){
					t.localScale = new Vector3(10,10,1);
					t.localPosition = new Vector3(0,0,0.2f);
				}
				if(t.name.Equals("BG")){
					t.localScale = new Vector3(5, 2.5f, 1);
					t.localPosition = new Vector3(0,0,0);
				}
				if(t.name.Equals("Stars")){
					t.localScale = new Vector3(4.27f, 1, 1);
					t.localPosition = new Vector3(0,0,-0.5f);
				}
				if(t.name.Equals("TxtTitulo")){
					t.localPosition = new Vector3(0,0.75f,-1.1f);
					t.gameObject.GetComponent<TextMesh>().fontSize =42;
				}
				if(t.name.Equals("BtnValorar")){
					t.localScale = new Vector3(2,0.5f,1);
					t.localPosition = new Vector3(-1.25f, -1 ,-1);
				}
				if(t.name.Equals("BtnNo")){
					t.localScale = new Vector3(2,0.5f,1);
					t.localPosition = new Vector3(1.25f, -1 ,-1);
				}
			}
		}else if(Screen.orientation == ScreenOrientation.LandscapeLeft){
			foreach(Transform t in GameObject.Find("DialogRate").GetComponentsInChildren<Transform>()){
				if(t.name.Equals("BGTransparent")){
					t.localScale = new Vector3(18,10,1);
					t.localPosition = new Vector3(0,0,0.2f);
				}
				if(t.name.Equals("BG")){
					t.localScale = new Vector3(10, 5, 1);
					t.localPosition = new Vector3(0,0,0);
				}
				if(t.name.Equals("Stars")){
					t.localScale = new Vector3(8.54f, 2, 1);
					t.localPosition = new Vector3(0,0,-0.5f);
				}
				if(t.name.Equals("TxtTitulo")){
					t.localPosition = new Vector3(0,1.5f,-1.1f);
					t.gameObject.GetComponent<TextMesh>().fontSize =84;
				}
				if(t.name.Equals("BtnValorar")){
					t.localScale = new Vector3(4,1,1);
					t.localPosition = new Vector3(-2.5f, -2 ,-1);
				}
				if(t.name.Equals("BtnNo")){
					t.localScale = new Vector3(4,1,1);
					t.localPosition = new Vector3(2.5f, -2 ,-1);
				}
			}
		}
	}
	void Start () {
		// The default 0 keeps the dialog showing until a button has been pressed once.
		if(PlayerPrefs.GetInt("Votar",0)==1){
			DestroyImmediate(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			// Needs a Camera on this same GameObject; the ray reaches 500 units.
			Ray mouseRay = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		    if (Physics.Raycast(mouseRay, out hit, 500)){
				if(hit.collider.name.ToLower().Contains("valorar")){
					Application.OpenURL("market://details?id="+nombrePaquete);
					PlayerPrefs.SetInt("Votar",1);
					PlayerPrefs.Save();
					Destroy(gameObject);
				}else if(hit.collider.name.ToLower().Contains("no")){
					PlayerPrefs.SetInt("Votar",1);
					PlayerPrefs.Save();
					Destroy(gameObject);
				}
			}
		}
	}
}
