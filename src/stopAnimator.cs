/*
 * Turns the attached Animator off, or on at ten times speed; act also resets speed to 1 while
 * disabling it.
 */
using UnityEngine;

public class stopAnimator : MonoBehaviour {

	public GameObject trail;

	// Use this for initialization
	void Start () {
	
	}
	
	void Awake () {
	}
	public void stopAni(){
		GetComponent<Animator>().enabled = false;
	}
	void pl(){
		GetComponent<Animator>().enabled = true;
		GetComponent<Animator> ().speed = 10;
	}
	void act(){
		GetComponent<Animator>().enabled = false;
		GetComponent<Animator> ().speed = 1;

	}
}
