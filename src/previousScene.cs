/*
 * Handles Escape or A per scene: on main it opens the quit panel, from the start scenes it
 * destroys BGM and loads main, in game it pauses and shows the resign panel, and in the tutorial
 * it loads GameStart; both panels start at zero scale and alpha.
 */
using UnityEngine;

public class previousScene : MonoBehaviour {

	public GameObject btnResign;
	public GameObject btnPlay;
	public GameObject panelQuit;
	public GameObject panelResign;
	public Game_Manager gm;
	public GameObject btnResume;
	public GameObject panelMo;

	void Start () {
		panelQuit.transform.localScale = new Vector3 (0, 0, 0);
		panelResign.transform.localScale = new Vector3 (0, 0, 0);
		iTween.FadeTo (panelQuit, 0, 0);
		iTween.FadeTo (panelResign, 0, 0);
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.A)) {
			if (Application.loadedLevelName == "main") {
				btnResume.GetComponent<btn_musicandsound_act> ().btnResume1 ();
				quit ();
				bat_panel();
			}
			if (Application.loadedLevelName == "GameStart" || Application.loadedLevelName=="GameStart_yamada") {
				GameObject BGM = GameObject.Find ("BGM");
				Destroy (BGM);
				Application.LoadLevel ("main");
			}
			if (Application.loadedLevelName == "Game" || Application.loadedLevelName=="Game_yamada") {

				btnResume.GetComponent<btn_shop_ingame> ().btnResume ();
				iTween.FadeTo (panelResign, 1, 0.5f);
				// A zero-time scale after a 0.1 s delay pops the panel to 0.7 while its 0.5 s fade
				// is running.
				iTween.ScaleTo (panelResign, iTween.Hash ("scale", new Vector3 (0.7f, 0.7f, 0.7f), "time", 0f, "delay", 0.1f));
				gm.GetComponent<Game_Manager> ().game_pause ();
				bat_panel();
			}
			if (Application.loadedLevelName == "Tutorial") {
				Application.LoadLevel ("GameStart");
			}
		}
	}
		
	#region quit Game at main scene
	public void quit(){
		iTween.FadeTo (panelQuit, 1, 0.5f);
		panelQuit.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		// Hides the play button instantly while the quit panel shows; dontQuit grows it back over
		// one second.
		iTween.ScaleTo (btnPlay, new Vector3 (0, 0, 0), 0);
	}
	public void dontQuit(){
		iTween.FadeTo (panelQuit, 0, 0.5f);
		// The 0.4 s delay lets most of the 0.5 s fade finish before the panel collapses to zero
		// scale.
		iTween.ScaleTo (panelQuit.gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0, "delay", 0.4f));
		iTween.ScaleTo (btnPlay, new Vector3 (1f, 1f, 1f), 1f);
	}
	#endregion

	#region Create Panel to Menu Scene
	public void bat_panel(){
		panelMo.SetActive (true);
	}
	public void tat_panel(){
		panelMo.SetActive (false);
	}
	#endregion

}
