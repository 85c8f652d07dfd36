/*
 * Any collision on this object resets the shared jump counter to zero.
 */
using UnityEngine;

public class SantaSaltos : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	}
	
	void OnCollisionEnter(Collision col){
		GlobalVar.saltos = 0;
	}
	
}
