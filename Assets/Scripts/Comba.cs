/*
 * Reacts to trigger contacts from objects whose names start with "sup", "inf" or "santa", and
 * drives the rope animation and jump counting. A "sup" contact sets direccion to 0, raises
 * contador and swaps animation clips as contador grows. An "inf" contact sets direccion to 1 and
 * adds a jump to GlobalVar.saltos_comba unless the character was hit since. A "santa" contact
 * while direccion is 0 pauses the animator for 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class Comba : MonoBehaviour {

	public GameObject comba;
	public GameObject santa1,santa2,santa3;
	GameObject santa;
	//0 --> arriba -- contato con el suelo
	//1 --> abajo
	int direccion;
	/// <summary>
	/// Counts "sup" contacts, minus one for each hit on the character.
	/// </summary>
	int contador;
	public AudioSource golpe;
	/// <summary>
	/// Set by a hit on the character and cleared at the next "inf" contact, so a hit cancels one
	/// jump.
	/// </summary>
	bool toca;

	// Use this for initialization
	void Start () {

		direccion = 0;

		contador = 0;

		toca = false;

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

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.name.StartsWith("sup"))
		{
			// z alternates between 0 on "sup" contacts and 10 on "inf" contacts.
			comba.transform.position = new Vector3(comba.transform.position.x,comba.transform.position.y,0);
			direccion = 0;

			contador++;

			// 1–5 keeps the current clip, 6–10 plays "1", 11–15 plays "2", 16–20 plays "3", and
			// above 25 plays "4".
			if(contador<=5)
			{

			}else if(contador>5 && contador<=10)
			{

				comba.GetComponent<tk2dSpriteAnimator>().Play("1");
			}else if(contador>10 && contador<=15)
			{

				comba.GetComponent<tk2dSpriteAnimator>().Play("2");
			}else if(contador>15 && contador<=20)
			{

				comba.GetComponent<tk2dSpriteAnimator>().Play("3");
			}else if(contador>25)
			{

				comba.GetComponent<tk2dSpriteAnimator>().Play("4");
			}
		}
		if(col.name.StartsWith("inf"))
		{
			comba.transform.position = new Vector3(comba.transform.position.x,comba.transform.position.y,10);
			direccion = 1;

			if(!toca)
				GlobalVar.saltos_comba++;

			toca = false;
		}
		if(col.name.StartsWith("santa"))
		{
			if(direccion == 0)
			{
				comba.GetComponent<tk2dSpriteAnimator>().Pause();
				StartCoroutine(play(2f));
				// Undoes this pass's increment, so a hit does not advance the clip stage.
				contador--;
				toca=true;
				golpe.Play();
			}
		}
	}
	/// <summary>
	/// Resumes the paused animator after the delay and sets isPlaying.
	/// </summary>
	IEnumerator play(float delay)
	{
		yield return new WaitForSeconds(delay);
		GlobalVar.isPlaying=true;
		comba.GetComponent<tk2dSpriteAnimator>().Resume();
	}





}
