/*
 * Once the saved "level" is above 1, unlocks the sibling "yamada" and hides "MOMO"; clicking
 * "khoa" shows its Canvas for 4.5 s.
 */
using UnityEngine;

public class khoa_yamada : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so the unlock takes effect as soon as the saved level rises.
		if (PlayerPrefs.GetInt("level") > 1){
			GetComponent<Collider2D>().enabled = false;
			transform.parent.FindChild("yamada").GetComponent<Collider2D>().enabled = true;
			transform.FindChild("MOMO").gameObject.SetActive(false);
		}
	}
	void OnMouseDown (){
		if (gameObject.name == "khoa"){
		transform.FindChild("Canvas").gameObject.SetActive(true);
			GetComponent<Collider2D>().enabled = false;
			// Clicks stay blocked while the Canvas shows, and delay reverses both changes.
			Invoke("delay",4.5f);
		}
	}
	void delay (){
		GetComponent<Collider2D>().enabled = true;
		transform.FindChild("Canvas").gameObject.SetActive(false);
	}
}
