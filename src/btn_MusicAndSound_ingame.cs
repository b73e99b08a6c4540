/*
 * Toggles sound effects and music for two buttons told apart by name, "btn_sound" and "btn_music".
 * The state lives in static click counters, so it survives scene reloads: Awake re-applies it from
 * their parity, and OnMouseDown increments a counter before applying it. An odd count means off.
 * The on icon is hidden, is_sound or is_music drops to 0, and the matching AudioSource volumes go
 * to 0.
 */
using UnityEngine;

public class btn_MusicAndSound_ingame : MonoBehaviour {
	public GameObject character;
	public Transform bg;
	public GameObject is_on, is_off;
	GameObject bgm;
	/// <summary>
	/// Read by other scripts, such as boss_audio, before they play a clip.
	/// </summary>
	public static int is_sound = 1; //1 mở, 0 tắt
	public static int is_music = 1; //1 mở, 0 tắt
	public static int count_sound;
	public static int count_music;
	
	// Use this for initialization
	void Awake () {


		character = GameObject.FindGameObjectWithTag("Character");
		// Expects a scene object named "BGM" that holds the music AudioSource.
		bgm = GameObject.Find("BGM").gameObject;

		if (this.name == "btn_sound")
		{
			if (count_sound %2==1)
			{
				is_on.SetActive(false);
				is_off.SetActive(true);
				
				is_sound = 0;
				character.GetComponent<AudioSource>().volume = 0;
				
			}
			else
			{
				is_on.SetActive(true);
				is_off.SetActive(false);
				
				is_sound = 1;
				character.GetComponent<AudioSource>().volume = 1;
			}
		}

		if (this.name == "btn_music")
		{
			if (count_music%2==1)
			{
				is_music = 0;

				is_on.SetActive(false);
				is_off.SetActive(true);

				bgm.GetComponent<AudioSource>().volume = 0;
				
				
				// Every child of bg must carry an AudioSource, and each one's volume follows the
				// music setting.
				foreach(Transform b in bg)
				{
					b.gameObject.GetComponent<AudioSource>().volume = 0;

					
				}
				
			}
			else
			{
				is_music = 1;

				is_on.SetActive(true);
				is_off.SetActive(false);

				bgm.GetComponent<AudioSource>().volume = 1;
				
				foreach(Transform b in bg)
				{
					b.gameObject.GetComponent<AudioSource>().volume = 1;

					
				}
			}
		}
	}


	void OnMouseDown()
	{
		if (this.name == "btn_sound")
		{
			count_sound++;
			if (count_sound %2==1)
			{
				is_on.SetActive(false);
				is_off.SetActive(true);
				
				is_sound = 0;
				character.GetComponent<AudioSource>().volume = 0;
				
			}
			else
			{
				is_on.SetActive(true);
				is_off.SetActive(false);
				
				is_sound = 1;
				character.GetComponent<AudioSource>().volume = 1;
			}
		}

		if (this.name == "btn_music")
		{
			count_music++;
			if (count_music%2==1)
			{
				is_music = 0;

				is_on.SetActive(false);
				is_off.SetActive(true);
				bgm.GetComponent<AudioSource>().volume = 0;
				
				
				foreach(Transform b in bg)
				{
					b.gameObject.GetComponent<AudioSource>().volume = 0;

					
				}
				
			}
			else
			{
				is_music = 1;

				is_on.SetActive(true);
				is_off.SetActive(false);
				bgm.GetComponent<AudioSource>().volume = 1;
				
				foreach(Transform b in bg)
				{
					b.gameObject.GetComponent<AudioSource>().volume = 1;

					
				}
			}
		}

	}

}
