/*
 * Clicking loads the "Game" scene and sets the BGM object's volume to full.
 */
using UnityEngine;

public class Btn_PlayGame : MonoBehaviour {
	void OnMouseDown(){
		Application.LoadLevel("Game");
		GameObject BGM	= GameObject.Find("BGM").gameObject;
		BGM.GetComponent<AudioSource>().volume = 1;

	}

}
