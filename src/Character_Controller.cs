/*
 * Runs the player character's health, guarding and attacks. Calls such as Defender, set_defen,
 * phandon and Undefender set the _Defender reduction and the trangthai and phan_don flags.
 * OnTriggerEnter2D reads these flags when an Enemy_Attack collider arrives: it subtracts the
 * reduced dame, redraws the health slider, and then plays a hit, a block, a parry or the death
 * sequence. The At methods spawn attack prefabs under objParrent with a sound, and the heal
 * methods raise HitPoint up to its starting value.
 */
using UnityEngine;

public class Character_Controller : MonoBehaviour {
	public static bool check;
	public GameObject objParrent;
	public GameObject at1;
	public GameObject at2;
	public GameObject at3;
	public GameObject at4;
	public GameObject _slider;
	public GameObject slider_mo;
	public GameObject slider_bg;
	public GameObject Icon;

	public AudioClip audio_at1;
	public AudioClip audio_at2;
	public AudioClip audio_at3;
	public AudioClip audio_at4;

	public AudioClip [] dinh_don;
	public AudioClip [] character_die;
	public AudioClip [] dam_kiem;
	public AudioClip [] doDon;

	public GameObject do_don_eff;
	public GameObject dinhDonEff;

	public GameObject eff_bg1;
	public GameObject eff_bg2;

	public GameObject Panel_gameOver ;
	public GameObject GameManager;
	public Transform button;
	public GameObject bg_eff;

	public GameObject time_ingame;
	public GameObject memory;
	public GameObject panel_mo;



	public GameObject eff_attack1;
	public GameObject eff_attack2;
	public GameObject eff_attack3;

	public GameObject hoiMana;

	/// <summary>
	/// SetManaHoi heals once this reaches 4 and resets it to 1. An unblocked hit in
	/// OnTriggerEnter2D zeroes it.
	/// </summary>
	public static int countMana;
	public static int countManaBoss;

	public int score;

	private int count_swing, b;
	int count;

	AudioSource aus;

	Vector3 pos;
	Vector3 pos_parrent;

	public float HitPoint;
	/// <summary>
	/// HitPoint as captured at Start. It is the denominator of every slider ratio and the cap for
	/// every heal.
	/// </summary>
	float total_hit;
	/// <summary>
	/// Subtracted from each incoming dame. It is 0 after Undefender, Set_Defender after Defender or
	/// set_defen, and 100 after phandon.
	/// </summary>
	float _Defender;
	float hieu;

	/// <summary>
	/// True from set_defen until Charracter or Undefender, and it selects the block branch on a
	/// hit.
	/// </summary>
	bool trangthai;
	bool phan_don;

	public AudioClip hoimauAudio;

	public float Set_Defender;
	public static int count_phandon;

	bool parryReady;

	int tu = 0;
	public GameObject title51;

	public GameObject great;

	public GameObject btnThu;
	public GameObject eff2222;

	// Use this for initialization
	void Start () {
		total_hit = HitPoint;
		// This is the slider-to-icon offset at full health. Scaling it by HitPoint/total_hit moves
		// the icon along with the bar: with pos (4,0,0) at half health, the icon sits 2 units
		// right of the slider.
		pos = Icon.transform.position - _slider.transform.position;
		pos_parrent = transform.parent.position;
		score = 0;
		iTween.FadeTo(panel_mo, 0, 0 );
		// Example: a saved Defen of 2 gives a block reduction of 5.
		Set_Defender = 3 + PlayerPrefs.GetFloat("Defen");
		count_phandon = 0;
		countMana = 0;
		countManaBoss = 0;

		if (Application.loadedLevelName == "Tutorial")
		{
			// The tutorial starts already damaged. With a total_hit of 100, the bar tweens to 0.6
			// and the icon moves to 60% of pos.
			HitPoint = 60;
			iTween.ScaleTo(_slider.gameObject,new Vector3(HitPoint/total_hit ,1,1),0.5f);
			Vector3 temp = pos * (HitPoint/total_hit);
			iTween.MoveTo(Icon.gameObject,_slider.transform.position + temp,0.5f);
			iTween.FadeTo(slider_mo,HitPoint/total_hit,0);
		}
	}
	
	public void ins_eff_chem1(){
		eff_attack1.GetComponent<Animator>().Play("chem_eff1");
	}

	public void ins_eff_chem2(){
		eff_attack2.GetComponent<Animator>().enabled = true;
	}

	public void ins_eff_chem3(){
		eff_attack3.GetComponent<Animator>().Play("t3_trail");
	}



	void OnTriggerEnter2D(Collider2D other){

		if(other.gameObject.tag == "Enemy_Attack"){

			// Example: a dame of 10 against a _Defender of 5 removes 5. A dame of 3 gives a
			// negative result, which is clamped to 0, so a hit never raises HitPoint.
			hieu = other.gameObject.GetComponent<Skill_Enemy_control>().dame - _Defender;
			if(hieu <= 0){
				hieu = 0;
			}

			HitPoint = HitPoint - hieu;

			// The bar is set instantly here, while the heal methods tween it over time.
			_slider.transform.localScale = new Vector3(HitPoint/total_hit , 1, 1);
			Vector3 temp = pos * (HitPoint/total_hit);
			Icon.transform.position = _slider.transform.position + temp;
			iTween.FadeTo(slider_mo,HitPoint/total_hit,0);
			// neu het mau
			if(HitPoint <= 0){
				// On death the buttons are hidden and made unclickable, and every spawned attack
				// under objParrent is removed. Die_charac then shows the game-over panel 0.8 s
				// later.
				button.transform.localScale = new Vector3(0,0,0);
				Invoke("Die_charac",0.8f);
				foreach (Transform item in button){

					item.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					iTween.FadeTo(item.gameObject,0,0);
				}

				foreach(Transform item in objParrent.transform){
					Destroy(item.gameObject);
				}

				GetComponent<Animator>().Play("Die_Animation");


				// Integer Random.Range excludes its upper bound, so only character_die[0] or
				// character_die[1] is played.
				int die_clip = Random.Range(0,2);
				aus = GetComponent<AudioSource>();
				aus.clip = character_die[die_clip];
				aus.Play();


				slider_bg.SetActive(false);
				_slider.SetActive(false);
				Icon.SetActive(false);

				GameManager.GetComponent<Game_Manager>().GameOver();
				memory.GetComponent<Game_m>().level(0);

				eff_bg2.SetActive(true);

				iTween.FadeTo(panel_mo,1 ,0.5f);

			}else{

				// Only a surviving character below half health gets the 1-second flash.
				if(HitPoint < total_hit/2 && HitPoint > 0){
					GameObject flash = Instantiate(eff_bg1,new Vector3(0,0,0),Quaternion.identity) as GameObject;
					iTween.FadeTo(flash,0,1);
					Destroy(flash,1);
				}


				if(trangthai == false){
					// An unguarded hit interrupts the character and resets both mana counters,
					// unless the Attack2_Animation state played by the parry step is running.
					if((GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation") == false)){
						//neu chua dinh don thuong ba danh
						GetComponent<Animator>().Play("Hit_Animation");
						countMana = 0;
						countManaBoss = 0;

						GameObject hit_eff = Instantiate(dinhDonEff,new Vector3(-4.3f , 0 ,0),Quaternion.identity) as GameObject;
						Destroy(hit_eff, 2);
						hit_eff.transform.localEulerAngles = new Vector3(-20,90,0);

					}
				}else if(trangthai == true){
					// Blocking, set by set_defen, plays the block effect and a random block sound.
					// In the tutorial the first block sets checkDenfen1 after 1 s and parryReady after
					// 2 s, which the parry step below needs.
					GameObject block_eff = Instantiate(do_don_eff,new Vector3(-3.9f,0,0),Quaternion.identity) as GameObject;
					block_eff.transform.localEulerAngles = new Vector3(0,0,-60);
					GetComponent<Animator>().Play("do_don1_Animation");
					
					aus = GetComponent<AudioSource>();
					// Any clip in doDon can be chosen, because the upper bound is the array
					// length.
					int block_clip = Random.Range(0, doDon.Length);
					aus.clip = doDon[block_clip];
					aus.Play();

					Destroy(block_eff,1);

					if (Application.loadedLevelName == "Tutorial")
					{
						tu++;
						if (tu == 1)
						{
							Invoke("xongDefen1", 1.0f);
							iTween.FadeTo(title51, 1, 0.5f);
							iTween.FadeTo(title51, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 2));
							Invoke("setParryReady", 2);
						}
					}	
				}

				// This runs after the block branch on the same hit, so one hit can be both blocked
				// and parried. Outside the tutorial phan_don is cleared, which limits each phandon
				// call to one parry. In the tutorial phan_don stays set until checkDenfen1 and
				// parryReady are both true.
				if(phan_don == true){
					if (Application.loadedLevelName != "Tutorial")
					{
						GetComponent<Animator>().Play("Attack2_Animation");
						count_phandon++;
						phan_don = false;
					}
					if (Application.loadedLevelName == "Tutorial")
					{
						
						if (TutorialBtnGame.checkDenfen1 && parryReady)
						{
							
							GetComponent<Animator>().Play("Attack2_Animation");
							count_phandon++;
							phan_don = false;
							TutorialBtnGame.tutoCompleted = true;
							iTween.FadeTo(great, 1, 0);
							iTween.FadeTo(great, iTween.Hash("alpha", 0.0f, "time", 0.5f, "delay", 1.5f));
						}
					}
				}
			}
			// The enemy attack is destroyed on every contact, including the one that kills the
			// character.
			Destroy(other.gameObject);
		}
	}
	/// <summary>
	/// Clears check and trangthai but leaves _Defender as it was.
	/// </summary>
	public void Charracter(){
		check = false;

		trangthai = false;


	}

	/// <summary>
	/// Sets the reduction without setting trangthai, so a hit is reduced but still takes the
	/// unguarded hit branch.
	/// </summary>
	public void Defender(){
		_Defender = Set_Defender;
		check = true;

		phan_don = false;

		if(!Game_Button.state1){
			GetComponent<Animator>().Play("Character_Animation");
		}
	}

	public void Undefender(){
		_Defender = 0;
		phan_don = false;

		trangthai = false;
	}

	public void set_defen(){
		_Defender = Set_Defender;
		trangthai = true;
	}
	/// <summary>
	/// A _Defender of 100 absorbs any dame up to 100 while the parry is pending.
	/// </summary>
	public void phandon(){
		phan_don = true;
		_Defender = 100;
	}

	public void At1(){
		if (Application.loadedLevelName == "Tutorial")
		{ GameObject attack = Instantiate(at1,new Vector3(-2 , -1.25f ,0),Quaternion.identity) as GameObject;
		attack.transform.parent = objParrent.transform;
		}
		else {
			GameObject attack = Instantiate(at1,new Vector3(0 , -1.25f ,0),Quaternion.identity) as GameObject;
			attack.transform.parent = objParrent.transform;
		}
		aus = GetComponent<AudioSource>();
		aus.clip = audio_at1;
		aus.Play();
	}

	public void At2(){
		GameObject attack = Instantiate(at2 , new Vector3(0 , 0, 0), Quaternion.identity) as GameObject;
		attack.transform.parent =objParrent.transform;
		Destroy(attack, 5);

		aus = GetComponent<AudioSource>();
		aus.clip = audio_at2;
		aus.Play();
	}

	/// <summary>
	/// count_swing counts calls so the sword sound alternates between dam_kiem's first two clips.
	/// </summary>
	public void At3(){
		// The counter starts at 0, so the first call is odd and plays dam_kiem[0].
		count_swing++;
		GameObject attack = Instantiate(at3, new Vector3(-4 , 0.4f, 0), Quaternion.identity) as GameObject;
		attack.transform.parent =objParrent.transform;

		AudioSource aus = GetComponent<AudioSource>();
		if(count_swing % 2 == 1)
			aus.clip = dam_kiem[0];
		else
			aus.clip = dam_kiem[1];
		aus.Play();

	}

	public void At4(){
		GameObject attack = Instantiate(at4, new Vector3(-3 , 0.3f, 0), Quaternion.identity) as GameObject;
		attack.transform.parent =objParrent.transform;

		aus = GetComponent<AudioSource>();
		aus.clip = audio_at4;
		aus.Play();
	}

	/// <summary>
	/// Disabling the Animator and collider here stops any later trigger from reaching the hit
	/// logic. The panel is scaled to full size, slides to the origin after 1 s, and the game timer
	/// is paused.
	/// </summary>
	public void Die_charac(){

		Panel_gameOver.transform.localScale = new Vector3(1,1,1);
		Panel_gameOver.GetComponent<Panel_game_show>().p_gameover();

		GetComponent<Animator>().enabled = false;
		GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(Panel_gameOver,iTween.Hash("position", new Vector3(0,0,0), "time", 0.5f, "delay", 1f ));
		time_ingame.GetComponent<Time_game>().pause_count_time();
	}

	void enableHoiMana(){
		hoiMana.SetActive(false);
	}


	/// <summary>
	/// Example: with total_hit 100, HitPoint 95, countMana 4 and a saved Defen of 10, HitPoint is
	/// capped at 100. When total_hit is nonzero the bar is re-tweened even if countMana is below 4.
	/// </summary>
	public void SetManaHoi(){
		if(countMana >= 4){
			countMana = 1;
			HitPoint += PlayerPrefs.GetFloat("Defen");
			if(HitPoint > total_hit){
				HitPoint = total_hit;
			}
			hoiMana.SetActive(true);

			AudioSource heal_sound = hoiMana.GetComponent<AudioSource>();
			heal_sound.clip = hoimauAudio;
			heal_sound.Play();

			Invoke("enableHoiMana", 2.0f);
		}
		if (total_hit != 0)
		{


			iTween.ScaleTo(_slider.gameObject, new Vector3(HitPoint / total_hit, 1, 1), 0.5f);
			Vector3 temp = pos * (HitPoint / total_hit);
			iTween.MoveTo(Icon.gameObject, _slider.transform.position + temp, 0.5f);
			iTween.FadeTo(slider_mo, HitPoint / total_hit, 0);
		}
	}


	/// <summary>
	/// Unlike SetManaHoi, this heals by the saved Defen on every call, with no counter check.
	/// </summary>
	public void hoiManaBoss(){
		HitPoint +=   PlayerPrefs.GetFloat("Defen");
		if(HitPoint > total_hit){
			HitPoint = total_hit;
		}
		hoiMana.SetActive(true);
		Invoke("enableHoiMana", 2.0f);


		AudioSource heal_sound = hoiMana.GetComponent<AudioSource>();
		heal_sound.clip = hoimauAudio;
		heal_sound.Play();
		if (total_hit != 0)
		{


			iTween.ScaleTo(_slider.gameObject, new Vector3(HitPoint / total_hit, 1, 1), 0.5f);
			Vector3 temp = pos * (HitPoint / total_hit);
			iTween.MoveTo(Icon.gameObject, _slider.transform.position + temp, 0.5f);
			iTween.FadeTo(slider_mo, HitPoint / total_hit, 0);
		}

	}

	public void setMauTutorial(float value)
	{
		HitPoint += value;
		if (HitPoint > total_hit)
		{
			HitPoint = total_hit;
		}
		hoiMana.SetActive(true);
		Invoke("enableHoiMana", 2.0f);


		AudioSource heal_sound = hoiMana.GetComponent<AudioSource>();
		heal_sound.clip = hoimauAudio;
		heal_sound.Play();
		if (total_hit != 0)
		{


			// The bar and icon tween over 2 s here, where the other heals take 0.5 s.
			iTween.ScaleTo(_slider.gameObject, new Vector3(HitPoint / total_hit, 1, 1), 2);
			Vector3 temp = pos * (HitPoint / total_hit);
			iTween.MoveTo(Icon.gameObject, _slider.transform.position + temp, 2);
			iTween.FadeTo(slider_mo, HitPoint / total_hit, 0);
		}
	}
	public void attt(){
		// dinh_don is indexed by 0 or 1 only.
		int rong = Random.Range(0,2);

		aus = GetComponent<AudioSource>();
		aus.clip = dinh_don[rong];
		aus.Play();
	}

	public void chuyenAnimation(){
		// Starts Defender_Animation 90% of the way through instead of from the beginning.
		GetComponent<Animator>().Play("Defender_Animation" , -1 , 0.9f);
	}

	void xongDefen1()
	{
		TutorialBtnGame.checkDenfen1 = true;
	}

	private void setParryReady()
	{
		parryReady = true;
	}

	public void tatBoxBtnThu()
	{
		btnThu.GetComponent<BoxCollider2D>().enabled = false;
		// The button stays unclickable for 2 s before batBoxBtnThu turns its collider back on.
		Invoke("batBoxBtnThu", 2);
	}

	private void batBoxBtnThu()
	{
		btnThu.GetComponent<BoxCollider2D>().enabled = true;
	}

	public void slowSpeedAnimation(){
		// The Animator plays at 0.7 speed until normalSpeedAnimation sets it back to 1.
		GetComponent<Animator>().speed = 0.7f;
		GameObject slow_eff = Instantiate(eff2222 , new Vector3(0 , 0 ,0) , Quaternion.identity) as GameObject;
		slow_eff.transform.localEulerAngles = new Vector3(0,0,-60);
	}

	public void normalSpeedAnimation(){
		GetComponent<Animator>().speed = 1;
	}

	public void bandau(){
		// The idle animation is skipped while Game_Button.stateBtn5 is set.
		if(!Game_Button.stateBtn5){
			GetComponent<Animator>().Play("Character_Animation");
		}
	}
}
