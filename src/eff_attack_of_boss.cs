/*
 * Spawns a half-second effect at this position whenever this trigger touches a Character-tagged
 * object.
 */
using UnityEngine;

public class eff_attack_of_boss : MonoBehaviour {
	public GameObject eff;
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag=="Character"){
			GameObject effect = Instantiate(eff, transform.position, Quaternion.identity) as GameObject;
			Destroy(effect,0.5f);
		}
	}
}
