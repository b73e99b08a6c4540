using UnityEngine;

public class eff_button : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.FadeTo(gameObject, 0, 0.5f);
		// The destroy delay equals the fade time, so removal happens once fully transparent.
		Destroy(gameObject, 0.5f);
	}
	
}
