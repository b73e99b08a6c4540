using UnityEngine;

public class Tutorial_loading : MonoBehaviour {
	public GameObject loading;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{

			loading.SetActive(true);
			// The tutorial is marked as done. The collider and animator are turned off so a second
			// tap cannot repeat this.
			PlayerPrefs.SetInt ("tutorial",1);
			this.GetComponent<BoxCollider2D>().enabled = false;
			this.GetComponent<Animator>().enabled = false;

	}
}
