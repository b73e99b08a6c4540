/*
 * Drives the end-of-level result panel and the music around it. Each of p_gameover, p_complete and
 * p_complete1 swaps the panel sprite, shows the matching buttons, reveals panel_mo at full
 * opacity, disables the option button's collider and calls btnResume on the resume button. Each
 * then runs one timed audio sequence. value() fades the scene music to silence over three seconds,
 * and the result clip starts at two seconds. setTrangThai flips the fade direction at four
 * seconds, and a second value() raises the music again at 5.5 seconds. set_rank picks a rank badge
 * from the shared timer and counter statics and then zeroes them.
 */
using UnityEngine;

public class Panel_game_show : MonoBehaviour {

	public GameObject panel;
	public GameObject btn_next,btn_next1,btn_next2,btn_ok;
	public Sprite gameover,complete,bonus;
	private AudioSource aus;
	public Transform rank_parrent;
	public GameObject panel_mo;
	public GameObject btn_option,btn_resume;
	/// <summary>
	/// Fade direction read by tweenOnUpdateCallBack: false lowers the music volume and true raises
	/// it. Each p_ method sets it false, and setTrangThai sets it true four seconds later.
	/// </summary>
	private bool trangThai;
	
	/// <summary>
	/// Parent whose children each carry an AudioSource; every child's volume follows the same fade
	/// as bgm.
	/// </summary>
	public Transform bgMusic;
	private bool completed;
	
	/// <summary>
	/// Looked up by the name BGM in Start, so a scene without that object throws there; its
	/// AudioSource is faded together with the children of bgMusic.
	/// </summary>
	private GameObject bgm;
	
	public AudioClip[] audioComplete;
	public AudioClip audioFail;
	float fade_value;
	// Use this for initialization
	void Start () {
		bgm = GameObject.Find("BGM").gameObject;
		aus = GetComponent<AudioSource>();
		// A zero-time fade makes every rank badge transparent at once, so the first badge fade in
		// set_rank starts from alpha 0.
		foreach (Transform childTransform in rank_parrent)
		{
			iTween.FadeTo(childTransform.gameObject,0f,0f);
		}
	}
	/// <summary>
	/// Game-over path: shows btn_ok, hides btn_next and uses audioFail as the result clip.
	/// </summary>
	public void p_gameover()
	{
		panel.GetComponent<SpriteRenderer>().sprite = gameover;
		btn_ok.SetActive(true);
		btn_next.SetActive(false);
		// Reads the level time and counter and then zeroes them, so the badge reflects the level
		// just finished.
		set_rank();
		panel_mo.SetActive(true);
		// A zero-time FadeTo sets full opacity immediately instead of animating.
		iTween.FadeTo(panel_mo,1f,0f);
		checkBtn();
		btn_resume.GetComponent<btn_shop_ingame>().btnResume();
		trangThai = false;
		// Starts the fade-out: with trangThai false, tween value v becomes volume (100 - v) / 100,
		// so the music reaches 0 after three seconds.
		value();
		aus.clip = audioFail;
		// The result clip starts at two seconds, while the music is still fading down.
		Invoke("playMusic",2f);
		// Flips the fade direction before the second tween; from three to 5.5 seconds the music
		// stays at volume 0.
		Invoke ("setTrangThai",4f);
		// With trangThai true, this tween raises the volume from silence back to full.
		Invoke("value",5.5f);
	}
	
	public void p_complete()
	{
		panel.GetComponent<SpriteRenderer>().sprite = complete;
		btn_ok.SetActive(false);
		// A multiple of five in either level counter, zero included, shows btn_next2 instead of
		// btn_next; for example levelStart 10 gives 10 % 5 == 0. Both counters are checked
		// whichever scene is loaded.
		if(Choose_act.levelStart % 5 == 0 || Choose_act.levelStart_yamada % 5 == 0)
		{
			btn_next2.SetActive(true);
		}
		else
		{
			btn_next.SetActive(true);
		}
		set_rank();
		panel_mo.SetActive(true);
		iTween.FadeTo(panel_mo,1f,0f);
		checkBtn();
		trangThai = false;
		value();
		btn_resume.GetComponent<btn_shop_ingame>().btnResume();
		// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
		// Length - 1; the array needs at least one clip.
		aus.clip = audioComplete[Random.Range(0,audioComplete.Length)];
		Invoke("playMusic",2f);
		Invoke ("setTrangThai",4f);
		Invoke("value",5.5f);
	}
	
	/// <summary>
	/// Bonus path: uses the bonus sprite and btn_next1 and never calls set_rank, so no badge is
	/// picked and the time and counters keep their values.
	/// </summary>
	public void p_complete1()
	{
		panel.GetComponent<SpriteRenderer>().sprite = bonus;
		btn_ok.SetActive(false);
		btn_next1.SetActive(true);
		panel_mo.SetActive(true);
		iTween.FadeTo(panel_mo,1f,0f);
		checkBtn();
		trangThai = false;
		value();
		btn_resume.GetComponent<btn_shop_ingame>().btnResume();
		aus.clip = audioComplete[Random.Range(0,audioComplete.Length)];
		Invoke("playMusic",2f);
		Invoke ("setTrangThai",4f);
		Invoke("value",5.5f);
	}
	
	/// <summary>
	/// Picks one rank badge (children named s, a, b, c, d) from total seconds and count_phandon.
	/// Bands: over 120s gives S above 5 else A, 90-120 A above 4 else B, 60-90 B above 3 else C,
	/// 30-60 C above 2 else D, 30 and under always D.
	/// </summary>
	void set_rank()
	{
		// Hides every badge and resets its scale to 2, so the chosen badge can shrink to 0.8 as it
		// fades in.
		foreach (Transform child in rank_parrent)
		{
			child.gameObject.SetActive(false);
			child.transform.localScale = new Vector3(2f,2f,2f);
		}
	
		// Worked example: 100 seconds with count_phandon 3 falls in the 90-120 band, and 3 <= 4
		// selects b.
		if(Time_game.count_time_total > 120)
		{
			// The scene name chooses which static counter is read; in any other scene no badge is
			// shown for totals above 30 seconds.
			if(Application.loadedLevelName == "Game")
			{
				if(Character_Controller.count_phandon > 5)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "s")
						{
							child.gameObject.SetActive(true);
							// The badge shrinks from 2 to 0.8 over two seconds after a two-second
							// delay and fades to alpha 1 over 1.5 seconds after a 1.5-second
							// delay.
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
				if(Character_Controller.count_phandon <= 5)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "a")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
			}
			else if(Application.loadedLevelName == "Game_yamada")
			{
				if(character_controller_1.count_phandon > 5)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "s")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
				if(character_controller_1.count_phandon <= 5)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "a")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
			}
		}
		// Each band excludes its lower bound and includes its upper one, so exactly 90 seconds
		// falls in the 60-90 band and gets b or c.
		if(90<Time_game.count_time_total && Time_game.count_time_total <= 120)
		{
			if(Application.loadedLevelName == "Game")
			{
				if(Character_Controller.count_phandon > 4)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "a")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
				if(Character_Controller.count_phandon <= 4)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "b")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
			}
			else if(Application.loadedLevelName == "Game_yamada")
			{
				if(character_controller_1.count_phandon > 4)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "a")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
				if(character_controller_1.count_phandon <= 4)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "b")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
			}
		}
		if(60<Time_game.count_time_total && Time_game.count_time_total <= 90)
		{
			if(Application.loadedLevelName == "Game")
			{
				if(Character_Controller.count_phandon > 3)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "b")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
				if(Character_Controller.count_phandon <= 3)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "c")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
			}
			else if(Application.loadedLevelName == "Game_yamada")
			{
				if(character_controller_1.count_phandon > 3)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "b")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
				if(character_controller_1.count_phandon <= 3)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "c")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
			}
		}
		if(30<Time_game.count_time_total && Time_game.count_time_total <= 60)
		{
			if(Application.loadedLevelName == "Game")
			{
				if(Character_Controller.count_phandon > 2)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "c")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
				if(Character_Controller.count_phandon <= 2)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "d")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
			}
			else if(Application.loadedLevelName == "Game_yamada")
			{
				if(character_controller_1.count_phandon > 2)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "c")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
				if(character_controller_1.count_phandon <= 2)
				{
					foreach (Transform child in rank_parrent)
					{
						if(child.name == "d")
						{
							child.gameObject.SetActive(true);
							iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
							iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
						}
					}
				}
			}
		}
		// Thirty seconds or less shows d in every scene without reading either counter.
		if(30 >= Time_game.count_time_total)
		{
			foreach (Transform child in rank_parrent)
			{
				if(child.name == "d")
				{
					child.gameObject.SetActive(true);
					iTween.ScaleTo(child.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0.8f),"time",2f,"delay",2f));
					iTween.FadeTo(child.gameObject,iTween.Hash("alpha",1f,"time",1.5f,"delay",1.5f));
				}
			}
		}
		// Zeroes the shared time and both counters after they are read, whichever scene is loaded.
		Time_game.count_time_total = 0;
		Character_Controller.count_phandon  = 0;
		character_controller_1.count_phandon = 0;
	}
	
	void checkBtn()
	{
		// Disabling the option button's collider stops it from receiving collider-based clicks.
		btn_option.GetComponent<BoxCollider2D>().enabled = false;
	}
	/// <summary>
	/// Each call starts a new three-second ValueTo on this object; whether the volume goes down or
	/// up is decided on each update by trangThai.
	/// </summary>
	void value()
	{
		// Tweens from 0 to 100; the callback turns that into volume.
		iTween.ValueTo(gameObject, iTween.Hash( "from", 0, "to", 100,"time",3f,
		                                       "onupdatetarget",gameObject,
		                                       "onupdate","tweenOnUpdateCallBack",
		                                       "easetype",iTween.EaseType.easeOutQuad));
	}
	/// <summary>
	/// Example: v = 25 gives volume 0.75 while fading out and 0.25 while fading in. easeOutQuad
	/// makes the change fastest at the start.
	/// </summary>
	void tweenOnUpdateCallBack(float newValue)
	{
		fade_value = newValue;
		if(trangThai == false)
		{
			bgm.GetComponent<AudioSource>().volume = (100-fade_value)/100f;
			foreach (Transform childTransform in bgMusic)
			{
				childTransform.gameObject.GetComponent<AudioSource>().volume = (100-fade_value)/100f;
			}
		}
		else
		{
			bgm.GetComponent<AudioSource>().volume = fade_value/100f;
			foreach (Transform childTransform in bgMusic)
			{
				childTransform.gameObject.GetComponent<AudioSource>().volume = fade_value/100f;
			}
		}
	}
	void playMusic()
	{
		// Fetches the AudioSource again and plays the clip the p_ method assigned, but only when
		// is_music is 1.
		aus = GetComponent<AudioSource>();
		if(btn_MusicAndSound_ingame.is_music == 1)
			aus.Play();
	}
	void setTrangThai()
	{
		trangThai = true;
	}
}
