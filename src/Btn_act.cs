/*
 * Serves two buttons by name: btn_change_act opens panel_deffi, and any other name loads the
 * character selection scene.
 */
using UnityEngine;

public class Btn_act : MonoBehaviour {
		public GameObject panel_deffi;
		public GameObject panel_act;
		public GameObject btn_option;
		public GameObject act1;


		// Use this for initialization
		void Start ()
	{
				iTween.ScaleTo (panel_deffi, new Vector3 (0f, 0f, 0f), 0f);
				iTween.FadeTo (panel_deffi, 0f, 0f);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
				if (this.name == "btn_change_act") {
					iTween.ScaleTo (panel_deffi, new Vector3 (0.7f, 0.7f, 0.7f), 0f);
					iTween.FadeTo (panel_deffi, 1f, 0.5f);
					// The option button ignores clicks while panel_deffi is open; nothing in this
					// script turns its collider back on.
					btn_option.GetComponent<BoxCollider2D>().enabled=false;	
				} else {
						Application.LoadLevel ("select_nv");
				}
	}
}
