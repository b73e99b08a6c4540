using UnityEngine;

public class ThienThachRoi : MonoBehaviour {
		public GameObject expo;
		public GameObject fire;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Below y -2.2 the fire turns into the explosion, and the object is removed a
				// second later.
				if (this.transform.position.y < -2.2f) {
						fire.SetActive(false);
						expo.SetActive (true);
						Destroy (this.gameObject,1f);
				}
		}
}
