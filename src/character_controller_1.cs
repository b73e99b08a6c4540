/*
 * Drives the player character in a 2D fight: it takes damage from colliding enemy attack triggers,
 * reduces that damage by a defence value that public methods switch on and off, and mirrors hit
 * points on a health bar whose icon slides with the ratio. Public methods spawn attack objects
 * under objParrent, play clips, set the defence, deflect and counter states, and restore hit
 * points. At zero hit points it plays Die, hides the bar, calls a game-over handler on GameManager
 * and clears spawned attacks, and Die_charac shows the game-over panel half a second later. Start
 * resets the static counters on each scene load.
 */
using UnityEngine;

public class character_controller_1 : MonoBehaviour {
	public static bool check;
	public GameObject objParrent;
	public GameObject  at1;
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
	public AudioClip audio_bang;

	public AudioClip[] dinh_don;
	public AudioClip[] character_die;
	public AudioClip[] dam_kiem;
	public AudioClip[] doDon;

	public GameObject do_don_eff;
	public GameObject dinhDonEff;

	public GameObject eff_bg1;
	public GameObject eff_bg2;

	public GameObject Panel_gameOver;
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
	/// Reset to 0 in Start and on every unblocked hit; SetManaHoi heals only once it exceeds 3.
	/// </summary>
	public static int countMana;
	public static int countManaBoss;

	public int score;
	int count_swing;
	int b;
	int count;
	private AudioSource aus;

	Vector3 pos;
	Vector3 pos_parrent;
	public float HitPoint;
	/// <summary>
	/// Maximum hit points, taken from HitPoint in Start; every bar ratio divides by it and every
	/// heal clamps to it.
	/// </summary>
	private float total_hit;
	/// <summary>
	/// Subtracted from each incoming hit: 0 after Undefender, Set_Defender after Defender or
	/// set_defen, 100 after phandon.
	/// </summary>
	private float _Defender;
	float hieu;

	/// <summary>
	/// When true, a surviving hit takes the deflect branch instead of the dinh_don branch; set by
	/// set_defen, cleared by Charracter and Undefender.
	/// </summary>
	bool trangthai;
	bool phan_don;
	public AudioClip hoimauAudio;

	public float Set_Defender;
	public static int count_phandon;
	bool parryReady;

	/// <summary>
	/// Counts tutorial deflects; only the first one triggers the counter prompt.
	/// </summary>
	int tu;

	public GameObject title51;
	public GameObject great;
	public GameObject btnThu;
	public GameObject eff2222;
	public GameObject button_game;
	public GameObject bonus;

	// Use this for initialization
	void Start () {
		total_hit = HitPoint;
		// Icon offset from the bar at full health; scaling it by HitPoint / total_hit slides the
		// icon toward the bar origin, so at half health it sits halfway.
		pos = Icon.transform.position - _slider.transform.position;
		pos_parrent = transform.parent.position;
		score = 0;
		// Hides panel_mo at once so the death path can fade it in.
		iTween.FadeTo (panel_mo, 0f, 0f);
		// A missing "Defen" key reads as 0, giving 3; a stored 2 gives 5.
		Set_Defender= 3 + PlayerPrefs.GetFloat ("Defen");
		count_phandon = 0;
		countMana = 0;
		countManaBoss = 0;

		// total_hit is already captured, so the tutorial starts at 60 out of the inspector
		// maximum; with 100 the bar animates to 0.6 width.
		if (Application.loadedLevelName == "Tutorial") {
			HitPoint = 60;
			iTween.ScaleTo (_slider.gameObject, new Vector3 (HitPoint / total_hit, 1, 1), 0.5f);
			Vector3 temp1 = pos * (HitPoint / total_hit);
			iTween.MoveTo (Icon.gameObject, _slider.transform.position + temp1, 0.5f);
			iTween.FadeTo (slider_mo, HitPoint / total_hit, 0f);
		}
	}

	void OnTriggerEnter2D(Collider2D other){

		if (other.gameObject.tag == "Enemy_Attack") {

			// Damage left after defence, clamped at zero: dame 10 against defence 5 removes 5, and
			// any dame up to 100 removes nothing while phandon is active.
			hieu = other.gameObject.GetComponent<Skill_Enemy_control> ().dame - _Defender;
			if (hieu <= 0) {
				hieu = 0;
			}
			HitPoint = HitPoint - hieu;


			// Set instantly here, while the heal methods tween the bar.
			_slider.transform.localScale = new Vector3 (HitPoint / total_hit, 1, 1);
			Vector3 temp = pos * (HitPoint / total_hit);
			Icon.transform.position = _slider.transform.position + temp;
			iTween.FadeTo (slider_mo, HitPoint / total_hit, 0f);

			if (HitPoint <= 0) {
				// Zero scale hides the whole button group.
				button.transform.localScale = new Vector3(0,0,0);
				// Die_charac runs 0.5 s later, after the Die animation has started.
				Invoke("Die_charac",0.5f);
				GetComponent<Animator> ().Play ("Die");
				// The upper bound is exclusive, so index 0 or 1; character_die needs at least two
				// clips.
				int die_clip = Random.Range (0, 2);
				aus = GetComponent<AudioSource> ();
				aus.clip = character_die [die_clip];
				aus.Play ();

				slider_bg.SetActive (false);
				_slider.SetActive (false);
				Icon.SetActive (false);

				// Enemy_Controller.die_boss picks the boss-stage or normal game-over handler and
				// also gates the fade and button lockout below.
				if(Enemy_Controller.die_boss){
					GameManager.GetComponent<manager_bonus>().GameOver();
				}else{
					GameManager.GetComponent<Game_Manager>().GameOver();
				}
				memory.GetComponent<Game_m>().level(0);

				if(!Enemy_Controller.die_boss){
					eff_bg2.SetActive(true);
					iTween.FadeTo(panel_mo,1f,0.5f);	
				}
				foreach(Transform item in button){
					if(!Enemy_Controller.die_boss){
						item.gameObject.GetComponent<BoxCollider2D>().enabled=false;
						iTween.FadeTo(item.gameObject,0,0);
					}
				}

				// Removes every attack spawned by At1 to At4, since each is parented here.
				foreach (Transform obj in objParrent.transform) {
					Destroy(obj.gameObject);
				}	




			} else {

				// Each surviving hit below half health spawns an eff_bg1 flash that fades out and
				// is destroyed after 1 s.
				if (HitPoint<total_hit/2 && HitPoint>0) {
					GameObject flash = Instantiate (eff_bg1, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
					iTween.FadeTo (flash, 0, 1);
					Destroy (flash, 1);

				}

				// Unless the counter animation is playing, an undeflected hit resets both mana
				// counters and shows a hit effect; from waiting it also plays dinh_don.
				if(trangthai==false){
					if(!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("phan_don")){
						countMana=0;
						countManaBoss=0;
						GameObject hit_eff = Instantiate(dinhDonEff,this.transform.position+new Vector3(2.8f,-1,0),Quaternion.identity)as GameObject;
						Destroy(hit_eff,2);
						hit_eff.transform.localEulerAngles=new Vector3(-20,90,0);
					}
					if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("waiting")){

						GetComponent<Animator>().Play("dinh_don");
					}
				}


				else if (trangthai) {

					// Deflect: effect at a fixed spot, the do_don_3 animation and a random clip
					// chosen from the whole doDon array.
					GameObject do_don= (GameObject)Instantiate (do_don_eff, new Vector3 (-3.9f, 0, 0), Quaternion.identity);
					do_don.transform.localEulerAngles = new Vector3 (0, 0, -60);
					GetComponent<Animator> ().Play ("do_don_3");
					aus = GetComponent<AudioSource> ();
					int block_clip = Random.Range(0, doDon.Length);
					aus.clip = doDon[block_clip];
					aus.Play();
					Destroy (do_don, 1);
					// In the tutorial only the first deflect (tu == 1) shows title51 and arms the
					// counter step: xongDefen1 after 1 second, setParryReady after 2.
					if (Application.loadedLevelName == "Tutorial") {
						tu++;
						if(tu==1){
							Invoke("xongDefen1",1f);

							iTween.FadeTo(title51,1f,0.5f);
							iTween.FadeTo(title51, iTween.Hash("alpha",0,"time",0.5f,"delay",2.0f));
							Invoke("setParryReady",2f);
						}

					}


				}
				// phan_don is cleared only in the branch that fires, so in the tutorial a counter
				// pressed before checkDenfen1 and parryReady are both true stays armed for a later
				// hit.
				if (phan_don) {

					// Outside the tutorial an armed counter always fires on the next hit, and the
					// game buttons stay hidden for 1.4 s until Enable_btn.
					if(Application.loadedLevelName!= "Tutorial"){
					GetComponent<Animator> ().Play ("phan_don");
						button_game.transform.localScale=new Vector3(0,0,0);
						Invoke("Enable_btn",1.4f);
					count_phandon++;
					phan_don = false;
					}
					if (Application.loadedLevelName == "Tutorial" && TutorialBtnGame.checkDenfen1 && parryReady) {
						GetComponent<Animator> ().Play ("phan_don");
						count_phandon++;
						phan_don = false;
						TutorialBtnGame.tutoCompleted = true;
					
						iTween.FadeTo(great,1f,0f);
						iTween.FadeTo(great, iTween.Hash("alpha",0,"time",0.5f,"delay",1.5f));
					}
				}

			}


			// The attack object is destroyed whether it hurt, was deflected or killed the
			// character.
			Destroy (other.gameObject);

		}




	}

	public void audio_dongbang(){
		aus = GetComponent<AudioSource> ();
		aus.clip=audio_bang;
		aus.Play();
	}

	void Enable_btn(){
		button_game.transform.localScale=new Vector3(1,1,1);
	}

	public void tat_button(){
		button_game.transform.localScale=new Vector3(0,0,0);

	}
	public void bat_button(){
		button_game.transform.localScale=new Vector3(1,1,1);
	}
	public void Charracter(){
		check = false;
		trangthai=false;

	}
	/// <summary>
	/// Also drops any pending counter; plays waiting only while Game_Button.state1 is false.
	/// </summary>
	public void Defender(){
		_Defender = Set_Defender;
		check = true;
		phan_don = false;
		if (Game_Button.state1==false) {
			GetComponent<Animator> ().Play ("waiting");
		}
	}

	/// <summary>
	/// With defence 0 and both flags cleared, the next hit deals its full dame.
	/// </summary>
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
	/// Defence 100 stays until Defender, Undefender or set_defen replaces it.
	/// </summary>
	public void phandon(){
		phan_don = true;
		_Defender = 100;
	}

	/// <summary>
	/// The tutorial spawns this attack at x = -2 instead of -0.5.
	/// </summary>
	public void At1(){
		if (Application.loadedLevelName == "Tutorial") {
			GameObject attack = (GameObject)Instantiate(at1,new Vector3(-2,-1,0),Quaternion.identity);
			attack.transform.parent=objParrent.transform;
		} else {
			GameObject attack = (GameObject)Instantiate(at1,new Vector3(-0.5f,-1,0),Quaternion.identity);
			attack.transform.parent=objParrent.transform;
		}

		aus = GetComponent<AudioSource> ();
		aus.clip = audio_at1;
		aus.Play();
	}

	public void At2(){
		GameObject attack = (GameObject)Instantiate(at2,new Vector3(2,-2,0),Quaternion.identity);
		attack.transform.parent=objParrent.transform;
		// At2 is the only attack given a lifetime here; the others are removed here only by the
		// death cleanup.
		Destroy(attack,1);
		aus = GetComponent<AudioSource> ();
		aus.clip = audio_at2;
		aus.Play();
	}

	public void At3(){
		count_swing++;
		GameObject attack = (GameObject)Instantiate(at3,new Vector3(-2,1.25f,0),Quaternion.identity);
		attack.transform.parent=objParrent.transform;
		AudioSource aus = GetComponent<AudioSource> ();
		// Odd swings play dam_kiem[0] and even swings dam_kiem[1], so the first swing plays index
		// 0.
		if (count_swing%2==1) {
			aus.clip = dam_kiem [0];
		} else {
			aus.clip = dam_kiem [1];
		}
		
		aus.Play();
	}

	public void At4(){
		GameObject attack = (GameObject)Instantiate(at4,new Vector3(0,0,0),Quaternion.identity);
		attack.transform.parent=objParrent.transform;
		aus = GetComponent<AudioSource> ();	
		aus.clip = audio_at4;
		aus.Play();
	}
	public void Die_charac(){
		
		GetComponent<Animator> ().enabled = false;
		GetComponent<BoxCollider2D> ().enabled = false;


		Panel_gameOver.transform.localScale = new Vector3 (1, 1, 1);
		
		Panel_gameOver.GetComponent<Panel_game_show>().p_gameover();	
		// The panel slides to the origin over 0.5 s after a 1 s delay.
		iTween.MoveTo(Panel_gameOver, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 0.5f, "delay",1.0f));
		time_ingame.GetComponent<Time_game> ().pause_count_time ();
		
	}

	public void ins_eff_chem1(){
		eff_attack1.GetComponent<Animator> ().Play ("vet_skill_dap");
	}

	public void ins_eff_chem2(){
		eff_attack2.GetComponent<Animator>().enabled=true;
	}

	public void ins_eff_chem3(){
		eff_attack3.GetComponent<Animator> ().Play ("vet_lonnguoc");
	}

	void enableHoiMana(){
		hoiMana.SetActive (false);
	}

	public void SetManaHoi(){
		// Heals by the stored "Defen" value and restarts the counter at 1; with Defen 4 and 90 of
		// 100, HitPoint becomes 94, and 98 clamps to 100. The bar refresh below runs even without
		// a heal.
		if (countMana > 3) {
						countMana = 1;
						HitPoint += PlayerPrefs.GetFloat ("Defen");
						if (HitPoint > total_hit) {
								HitPoint = total_hit;
						}
						hoiMana.SetActive (true);
			AudioSource aus= hoiMana.GetComponent<AudioSource>();
			aus.clip=hoimauAudio;
			aus.Play();

						Invoke ("enableHoiMana", 2);
				}

				// Skipped when total_hit is zero, avoiding a division by zero.
				if (total_hit != 0) {
						iTween.ScaleTo (_slider.gameObject, new Vector3 (HitPoint / total_hit, 1, 1), 0.5f);
						Vector3 temp = pos * (HitPoint / total_hit);
						iTween.MoveTo (Icon.gameObject, _slider.transform.position + temp, 0.5f);
						iTween.FadeTo (slider_mo, HitPoint / total_hit, 0f);
						
				}
		}

	/// <summary>
	/// Heals like SetManaHoi but without the countMana condition.
	/// </summary>
	public void hoiManaBoss(){
		HitPoint += PlayerPrefs.GetFloat ("Defen");
		if (HitPoint > total_hit) {
			HitPoint = total_hit;
		}
		hoiMana.SetActive (true);
		Invoke ("enableHoiMana", 2);
		AudioSource aus = hoiMana.GetComponent<AudioSource> ();
		aus.clip = hoimauAudio;
		aus.Play ();

		if (total_hit != 0) {
			iTween.ScaleTo (_slider.gameObject, new Vector3 (HitPoint / total_hit, 1, 1), 0.5f);
			Vector3 temp = pos * (HitPoint / total_hit);
			iTween.MoveTo (Icon.gameObject, _slider.transform.position + temp, 0.5f);
			iTween.FadeTo (slider_mo, HitPoint / total_hit, 0f);
				}
	

	}
	
	/// <summary>
	/// Heals by the given amount; the bar animates over 2 s instead of 0.5 s.
	/// </summary>
	public void setMauTutorial(float value){
		HitPoint += value;
		if (HitPoint > total_hit) {
			HitPoint = total_hit;
		}
		hoiMana.SetActive (true);
		Invoke ("enableHoiMana", 2);
		AudioSource aus = hoiMana.GetComponent<AudioSource> ();
		aus.clip = hoimauAudio;
		aus.Play ();
		
		if (total_hit != 0) {
			iTween.ScaleTo (_slider.gameObject, new Vector3 (HitPoint / total_hit, 1, 1), 2);
			Vector3 temp = pos * (HitPoint / total_hit);
			iTween.MoveTo (Icon.gameObject, _slider.transform.position + temp, 2);
			iTween.FadeTo (slider_mo, HitPoint / total_hit, 0f);
		}
		
		
	}

	public void attt(){
		// Picks dinh_don[0] or dinh_don[1].
		int i=Random.Range (0,2);
		aus = GetComponent<AudioSource> ();
		aus.clip = dinh_don [i];
		aus.Play ();

	}

	/// <summary>
	/// This flag and parryReady must both be true before the tutorial counter fires.
	/// </summary>
	void xongDefen1(){
		TutorialBtnGame.checkDenfen1 = true;
	}

	void setParryReady(){
		parryReady = true;
	}

	/// <summary>
	/// Blocks clicks on btnThu for 2 s.
	/// </summary>
	public void tatBoxBtnThu(){
		btnThu.GetComponent<BoxCollider2D>().enabled = false;
		Invoke ("batBoxBtnThu", 2);
	}
	void batBoxBtnThu(){
		btnThu.GetComponent<BoxCollider2D>().enabled = true;
	}

	public void slowSpeedAnimation(){
		// 0.7 slows every state of this Animator until normalSpeedAnimation restores 1.
		GetComponent<Animator>().speed=0.7f;
		GameObject slow_eff=Instantiate(eff2222,new Vector3(0,0,0),Quaternion.identity)as GameObject;
		slow_eff.transform.localEulerAngles=new Vector3(0,0,-60);
	}
	public void normalSpeedAnimation(){

		GetComponent<Animator>().speed=1f;
	}

	public void bandau(){
		// Returns to waiting only while Game_Button.stateBtn5 is false.
		if(Game_Button.stateBtn5==false){
			GetComponent<Animator>().Play("waiting");
		}

	}



}
