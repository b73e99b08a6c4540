/*
 * Hides the object at once, then fades it fully in over two seconds.
 */
using UnityEngine;

public class panner_samurai : MonoBehaviour {
	// Use this for initialization
	void Start () {
		iTween.FadeTo (this.gameObject, 0f, 0f);
		iTween.FadeTo (this.gameObject, iTween.Hash("alpha",1, "delay", 0.1f, "time", 2f));
	}

}
