using UnityEngine;

public class Rotate_update : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed 10 degrees per frame, so the spin speed follows the frame rate.
		transform.Rotate(new Vector3(0,0,10));
	}
}
