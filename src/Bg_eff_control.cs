/*
 * Runs a door transition around the object tagged Character, which is found at Start. o_ani plays
 * a character animation chosen by this object's name and slides the character's parent to x = 11
 * over 1.8 s. Two seconds later close_door turns this Animator back on for the door-closing clip.
 * c_ani resets the parent to x = -15 and slides it to -4.9, fades this object out and fades btn's
 * children in. After 3 s, enable_buttons turns on the children's colliders and turns off this one.
 */
using UnityEngine;
using System.Collections;

public class Bg_eff_control : MonoBehaviour {

	public GameObject character;
	public Transform btn;
	// Use this for initialization
	void Start () {
		character = GameObject.FindGameObjectWithTag("Character");
	}

	public void o_ani(){

		if(this.name == "bg_effect"){
			character.gameObject.GetComponent<Animator>().Play("Jump_Animation");
		}else if(this.name == "bg_effect1"){
			character.gameObject.GetComponent<Animator>().Play("run");
		}

		iTween.MoveTo(character.transform.parent.gameObject,iTween.Hash("position", new Vector3(11, 0.77f, 0), "time", 1.8f,"easetype", iTween.EaseType.linear));

		// The Animator is stopped here so that close_door can restart it with the closing clip
		// once its 2 s wait ends.
		GetComponent<Animator>().enabled = false;
		StartCoroutine(close_door());


		GetComponent<BoxCollider2D>().enabled = true;
	}

	public void c_ani(){

		// Teleporting first makes the slide always start from x = -15, wherever o_ani left the
		// character.
		character.transform.parent.transform.position = new Vector3(-15,0.77f,0);
		iTween.MoveTo(character.transform.parent.gameObject,iTween.Hash("position", new Vector3(-4.9f, 0.77f, 0), "delay", 0.1f, "time",1.6f,"easetype", iTween.EaseType.linear));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f , "time", 5f, "delay", 1f));
		GetComponent<Animator>().enabled = false;

		if(this.name == "bg_effect"){
			character.gameObject.GetComponent<Animator>().Play("Jump_Animation");
		}else if(this.name == "bg_effect1"){
			character.gameObject.GetComponent<Animator>().Play("run");
		}
		StartCoroutine(enable_buttons());

		foreach (Transform item in btn){
			iTween.FadeTo(item.gameObject, iTween.Hash("alpha", 1f, "time", 1f, "delay", 2f));
		}

	}
	
	IEnumerator close_door()
	{
		yield return new WaitForSeconds(2f);
		GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().Play("Close_a_door_Animation");

	}



	IEnumerator enable_buttons()
	{
		yield return new WaitForSeconds(3);
		foreach (Transform i in btn){

			i.gameObject.GetComponent<BoxCollider2D>().enabled = true;
			// This runs once per child, so if btn has no children this collider stays enabled.
			GetComponent<BoxCollider2D>().enabled = false;
			// A time of 0 snaps the child's alpha to 1 at once, in case the 1 s fade started by
			// c_ani has not finished.
			iTween.FadeTo(i.gameObject, 1, 0);
			
		}
		
	}
}
