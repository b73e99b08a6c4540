/*
 * Removes this object as soon as it touches a collider tagged "Enemys".
 */
using UnityEngine;

public class destroy_skill : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other){
		if(other.tag == "Enemys"){
			Destroy(gameObject);
		}
	}
}
