/*
 * Plays the attached AudioSource on click, but only when the sound setting equals 1.
 */
using UnityEngine;

public class effect_button_click : MonoBehaviour {

	void OnMouseDown() {
		AudioSource click_sound = GetComponent<AudioSource>();
		if (btn_MusicAndSound_ingame.is_sound == 1)
			click_sound.Play();
	}
}
