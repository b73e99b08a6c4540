/*
 * One handler serves two dialogs, and the button's name picks the branch. In the quit dialog,
 * btn_no and btn_yes call previousScene on the grandparent, and btn_yes also quits the
 * application. In the in-game dialog, btn_no_r resumes the game and btn_yes_r spawns attack_final,
 * and both fade and shrink their parent panel.
 */
using UnityEngine;

public class Btn_QuitGame : MonoBehaviour {
	//preafab
	public GameObject gm;
	public GameObject attack_final;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		if(name == "btn_no"){
			transform.parent.parent.gameObject.GetComponent<previousScene>().dontQuit();
		}

		if(name == "btn_yes"){
			transform.parent.parent.gameObject.GetComponent<previousScene>().quit();
			Application.Quit();
		}


		if(name == "btn_no_r"){
			gm.GetComponent<Game_Manager>().game_resume();
			//xử lí panel
			iTween.FadeTo(transform.parent.gameObject, 0f, 0.5f);
			// The shrink is delayed 0.4 s so it happens near the end of the 0.5 s fade.
			iTween.ScaleTo(transform.parent.gameObject, iTween.Hash("scale", new Vector3(0,0,0), "time", 0, "delay", 0.4f));
		}
		if(name == "btn_yes_r") {
			// Spawns the attack_final prefab at the world origin.
			Instantiate(attack_final, new Vector3(0,0,0), Quaternion.identity);
			//xử lí panel
			iTween.FadeTo(transform.parent.gameObject, 0f, 0.5f);
			iTween.ScaleTo(transform.parent.gameObject, iTween.Hash("scale", new Vector3(0,0,0), "time",0, "delay", 0.4f));
		}
		// Runs after every click, including names that match no branch.
		transform.parent.parent.gameObject.GetComponent<previousScene>().tat_panel();

	}


}
