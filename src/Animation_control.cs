/*
 * Exposes stop_ani, which freezes this object's animation by disabling its Animator component.
 */
using UnityEngine;

public class Animation_control : MonoBehaviour {
	//function stop animation
	public void stop_ani() {
		GetComponent<Animator>().enabled = false;
	}

}
