/*
 * Ends the balance game when a collider whose name starts with santa enters this trigger.
 */
using UnityEngine;
using GAF;

public class SantaEquilibrio : MonoBehaviour {
	
	public AudioSource ouch;
	
	void Start () {
	
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col){
		if(col.name.StartsWith("santa")){
			ouch.Play();
			GlobalVar.gameover=true;
		}
	}
}
