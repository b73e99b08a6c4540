/*
 * Spawns a one-second hit effect at this position when this trigger touches an Enemys-tagged
 * object.
 */
using UnityEngine;

public class eff_actack : MonoBehaviour {
	public GameObject eff;
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag=="Enemys"){
			GameObject effect = Instantiate(eff, transform.position, Quaternion.identity) as GameObject;
			Destroy(effect,1f);

			// Hides every direct child but leaves this object itself active.
			foreach(Transform child in this.transform){
				child.gameObject.SetActive(false);
			}
		}
	}
}
