/*
 * Runs one enemy's life cycle: hit points scaled by level, a timed attack loop, damage taken from
 * trigger hits, kill bookkeeping and, for bosses, the level-complete sequence. Start scales
 * HitPoint and starts a repeating Attack. OnTriggerEnter2D subtracts damage, redraws the health
 * bar and, once HitPoint is below 1, plays Die, stops attacks and credits score. The public die,
 * Ins_skill and boss_die methods count kills and coins, spawn this enemy's projectile and close
 * out a level. State is shared through static flags and counters here and on Game_Manager,
 * Character_Controller and character_controller_1, and most branches are chosen by the scene name
 * "Game", "Game_yamada" or "Tutorial".
 */
using UnityEngine;

public class Enemy_Controller : MonoBehaviour {

	//- tham số
	public float HitPoint;
	/// <summary>
	/// Repeat interval in seconds for the Attack loop. start_attack is the delay before its first
	/// call.
	/// </summary>
	public float Speed_Attack;
	public int defender;
	public GameObject Slider;
	public GameObject _Slider;
	public GameObject Skill;
	public GameObject Skill_parrent;
	public bool check_die;
	/// <summary>
	/// Coin is added to the level's coin total in die. score is added to the player character's
	/// score when hit points run out.
	/// </summary>
	public int Coin;
	public float start_attack;
	public int score;
	private Vector3 set_pos;
	/// <summary>
	/// 0 uses this enemy's own Slider and _Slider bars. 1 uses the scene-wide
	/// "HitPoint_slider_boss" bar found in Start.
	/// </summary>
	public int type_enemy;

	/// <summary>
	/// Static, so all enemies share it. Each Start sets it true, and attackTutorial attacks only
	/// while it is true.
	/// </summary>
	public static bool actTu;

    Transform hitpoint_boss;
	GameObject mana_boss;
    GameObject eff_boss;
    Vector3 pos_eff_boss;
    Vector3 posIcon;
    public bool isBoss;


    public AudioClip attackAudio;
    GameObject objParrent;
    GameObject character;
    GameObject bonus;
    GameObject bg_den;
    /// <summary>
    /// Reset to false by each enemy's Start and set true by boss_die.
    /// </summary>
    public static bool die_boss;
    public GameObject panel_gameover;

    public GameObject icon_skill;
    /// <summary>
    /// Hit points after level scaling. This is the denominator of the health-bar fraction.
    /// </summary>
    float total_;
    float total1_;

	void Start() {
		icon_skill = GameObject.Find ("icon_skill");
		if (panel_gameover != null) {
			panel_gameover = GameObject.Find ("Panel").transform.FindChild ("Panel_GameOver").gameObject;
		}
		die_boss = false;
		bg_den = GameObject.Find("bg_den");
		actTu = true;
        character = GameObject.FindGameObjectWithTag("Character");
        bonus		= GameObject.Find ("bonus");
        if(Application.loadedLevelName == "Game")
        {        	
        	// Each level above 1 adds 5% of the base. For example, base 100 at levelStart 3 gives
        	// 100 + 2 × 5 = 110. Other scenes keep the base value.
        	HitPoint = HitPoint + (Choose_act.levelStart - 1)*(HitPoint/20);
        }
        else if(Application.loadedLevelName == "Game_yamada")
        {        	
        	HitPoint = HitPoint + (Choose_act.levelStart_yamada - 1)*(HitPoint/20);
        }
          
        // Captured after scaling, so the bar starts at a fraction of 1.
        total_ = HitPoint;

        objParrent = GameObject.Find("objParrent").gameObject;
		// Attack first runs after start_attack seconds, then every Speed_Attack seconds until
		// CancelInvoke("Attack").
		InvokeRepeating ("Attack", start_attack , Speed_Attack);
		check_die = false;
		set_pos = Skill_parrent.transform.position;
        // Turns the BoxCollider2D on 0.2 s after Start.
        Invoke("boxC", 0.2f);

        if (type_enemy == 1)
        {
            // Reactivates the shared boss bar and resets "mana" to full scale. posIcon is the
            // offset from the bar to the "eff" icon at full health. Because it reads mana_boss,
            // the "mana" child must come before "eff" in the hierarchy.
            hitpoint_boss = GameObject.Find("HitPoint_slider_boss").transform;
			foreach (Transform item in hitpoint_boss) {
				item.gameObject.SetActive(true);
				if(item.name =="mana"){
					item.transform.localScale = new Vector3(1,1,1);
					mana_boss = item.gameObject;
				}
                if (item.name == "eff"){
                        item.transform.localPosition = new Vector3(9.78f,0,0);
                        posIcon = item.transform.position - mana_boss.transform.position;
					eff_boss = item.gameObject; 
					pos_eff_boss = item.transform.position;
				}

			}
        }
	}
	void Attack(){
        if(!isBoss){
            gameObject.GetComponent<Animator>().Play("Attack");
        }
        else
        {
            // Random.Range with ints returns 0 to 2, so a boss plays boss_them_Animation on a 0
            // (one chance in three) and Attack otherwise.
            int rand = Random.Range(0,3);
            if(rand < 1){
            gameObject.GetComponent<Animator>().Play("boss_them_Animation");
                
            }
            else{
                gameObject.GetComponent<Animator>().Play("Attack");
            }
        }
	}
	// tìm va thử
	void OnTriggerEnter2D (Collider2D other) {
        // A "skill_thuong" object is removed on contact. Ins_skill names its spawned projectiles
        // after the prefab, so they can match this name.
        if(other.name == "skill_thuong"){
            Destroy(other.gameObject);
        }

        // nhân vật dùng phép của boss
        if (other.gameObject.tag == "Attack_bonus") {
            // These three enemy names fall under physics (non-kinematic Rigidbody2D) with the
            // Animator off. Their parent fades over 0.5 s and is destroyed after 2 s.
            if (this.name == "doi" || this.name == "doi_trai" || this.name == "zombie") {
				transform.GetComponent<Rigidbody2D>().isKinematic = false;
				transform.GetComponent<Animator>().enabled = false;
				iTween.FadeTo(transform.parent.gameObject, 0f, 0.5f);
				Destroy(transform.parent.gameObject, 2f);
			}

				// The Attack_bonus branch plays Die and hides the bars without subtracting hit
				// points. The scoring block below runs only if HitPoint is already under 1.
				this.GetComponent<Animator>().Play("Die");
			if(type_enemy == 0){
				Slider.SetActive(false);
				_Slider.SetActive(false);
			}

			if(type_enemy == 1)
            {
				foreach (Transform item in hitpoint_boss) {
					item.gameObject.SetActive(false);
				}
			}
			//kiem tra xem con máu không ?
			if(HitPoint < 1)
            {
				AudioSource ad = this.GetComponent<AudioSource>();
				ad.Play();
				HitPoint = 0;
				this.GetComponent<Animator>().Play("Die");
				if(type_enemy == 0){
					Slider.SetActive(false);
					_Slider.SetActive(false);
				}

				if(type_enemy == 1)
                {
					foreach (Transform item in hitpoint_boss) {
						item.gameObject.SetActive(false);
					}
				}

				// Stopping the attack loop and the collider ends further attacks and hits. Score
				// goes to the "Character" child in Game or to "yamada" in Game_yamada.
				CancelInvoke("Attack");
				GetComponent<BoxCollider2D>().enabled = false;
                if(Application.loadedLevelName == "Game")
                {
                    GameObject character1 = GameObject.Find("Parrent").transform.FindChild("Character").gameObject;
                    character1.GetComponent<Character_Controller>().score += score;
                }
                else if(Application.loadedLevelName == "Game_yamada")
                {
                    GameObject character1 = GameObject.Find("Parrent").transform.FindChild("yamada").gameObject;
                    character1.GetComponent<character_controller_1>().score += score;
                }
			}
        }
		//nhân vật tấn công lãnh địa
        if (other.tag == "Attack") {   
			if (this.name == "doi" || this.name == "doi_trai" || this.name == "zombie") {
				// On a normal attack, these enemies also lose their collider at once, so the same
				// hit cannot retrigger.
				GetComponent<Collider2D>().enabled = false;
				transform.GetComponent<Rigidbody2D>().isKinematic = false;
				transform.GetComponent<Animator>().enabled = false;
				
				iTween.FadeTo(transform.parent.gameObject, 0f, 0.5f);
				Destroy(transform.parent.gameObject, 2f);
			}
			// Damage is the dame field of the hitting object's Attack_Controller. Attack-tagged
			// objects without one deal no damage.
			if (other != null && other.gameObject.GetComponent<Attack_Controller>() != null) {
				//trừ máu khi nhân vật tấn công
				HitPoint = HitPoint - (other.gameObject.GetComponent<Attack_Controller>().dame);

				// For example, HitPoint 55 of total_ 110 gives 0.5. The bar is scaled to half
				// width and the boss icon moves to the bar position plus half of posIcon.
				float temp = HitPoint/total_;
				if(type_enemy == 0){
				Slider.transform.localScale = new Vector3(temp,1,1);
				}

				if(type_enemy == 1)
                {
					mana_boss.transform.localScale = new Vector3(temp,1,1);
					eff_boss.transform.position = mana_boss.transform.position + temp * posIcon;
				}

				// The threshold is below 1, so a remaining 0.5 already counts as dead. It is then
				// clamped to 0.
				if (HitPoint < 1) {
					AudioSource ad = this.GetComponent<AudioSource>();
					ad.Play();
					HitPoint = 0;
					this.GetComponent<Animator>().Play("Die");
					if(type_enemy == 0){
						Slider.SetActive(false);
						_Slider.SetActive(false);
					}

					if(type_enemy == 1)
                    {
						foreach (Transform item in hitpoint_boss) {
							item.gameObject.SetActive(false);
						}
					}


					CancelInvoke("Attack");
					 GetComponent<BoxCollider2D>().enabled = false;
                    if(Application.loadedLevelName == "Game")
                    {
                        GameObject character1 = GameObject.Find("Parrent").transform.FindChild("Character").gameObject;
                        character1.GetComponent<Character_Controller>().score += score;
                    }
                    else if(Application.loadedLevelName == "Game_yamada")
                    {
                        GameObject character1 = GameObject.Find("Parrent").transform.FindChild("yamada").gameObject;
                        character1.GetComponent<character_controller_1>().score += score;
                    }
				}
				//phá vỡ kỹ năng khi va chạm với kẻ thù
				if (other.gameObject.GetComponent<Attack_Controller>().destroy_this) {
					//xoa trang thai cua phep
					other.gameObject.GetComponent<BoxCollider2D>().enabled =false;
					// The projectile is hidden at once and destroyed 1 s later.
					other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
					//xoa trang thai con trung cua phep
					foreach (Transform item in other.transform) {
						item.gameObject.SetActive(false);
					}
					Destroy(other.gameObject, 1f);
					
				}
				
			}
            // A boss counts every Attack-tagged contact on both characters' static counters. On
            // the 11th contact the current scene's character runs hoiManaBoss and only that
            // counter resets.
            if (isBoss)
            { 

                Character_Controller.countManaBoss += 1;
                character_controller_1.countManaBoss += 1;
               
                if(Application.loadedLevelName == "Game"){
                    if( Character_Controller.countManaBoss >10)
                    {
                        GameObject character1 = GameObject.Find("Parrent").transform.FindChild("Character").gameObject;
                        character1.GetComponent<Character_Controller>().hoiManaBoss();
                        Character_Controller.countManaBoss = 0;
                    }
                }
                else if(Application.loadedLevelName == "Game_yamada"){
                    if( character_controller_1.countManaBoss >10)
                    {
                        GameObject character1 = GameObject.Find("Parrent").transform.FindChild("yamada").gameObject;
                        character1.GetComponent<character_controller_1>().hoiManaBoss();
                        character_controller_1.countManaBoss = 0;
                    }
                }
            }
		}

	}
	//function khi die							
	public void die() { 
		// check_die marks the enemy as dead. The death sound plays at full volume only when
		// is_sound is 1.
		check_die = true;
		//kiem tra am thanh
		if (btn_MusicAndSound_ingame.is_sound == 1) {
			GetComponent<AudioSource>().volume = 1;
		}
		else {
			GetComponent<AudioSource>().volume = 0;
		}
		if(Application.loadedLevelName == "Tutorial"){
			// In the tutorial, the next enemy is spawned and the death counted only while checkIns
			// is false. None of the level counters below change.
			if(TutorialBtnGame.checkIns == false){
				GameObject g = GameObject.Find("TutorialGm");
				g.GetComponent<_Tutorial>().InsEnemy();
				g.GetComponent<_Tutorial>().countDieEnemy();
				
			}
		}
		else{
			// Normal kills update the global kill count, both characters' mana counters, the
			// current character's mana regen, the kill display and the level's kill and coin
			// totals. In bonus play, only the separate bonus totals grow.
			if (Button_inGame.kt_bonus == false) {
				Game_Manager.count_die ++;
				Character_Controller.countMana += 1;
				character_controller_1.countMana += 1;
				//tinh mana hoi
                if(Application.loadedLevelName == "Game")
                {
                    GameObject character1 = GameObject.Find("Parrent").transform.FindChild("Character").gameObject;
                    character1.GetComponent<Character_Controller>().SetManaHoi();
                }
                else if(Application.loadedLevelName == "Game_yamada")
                {
                    GameObject character1 = GameObject.Find("Parrent").transform.FindChild("yamada").gameObject;
                    character1.GetComponent<character_controller_1>().SetManaHoi();
                }

                GameObject _Count_kill = GameObject.Find("Count_Kill").gameObject;
				_Count_kill.GetComponent<Count_kill_enemys>().Count();

				GameObject memory = GameObject.Find("Memory_game").gameObject;
				memory.GetComponent<Game_m>().count_kill_level ++;
				memory.GetComponent<Game_m>().count_coin_level +=Coin ;
			}
			else if(Button_inGame.kt_bonus == true) {
				GameObject memory = GameObject.Find("Memory_game").gameObject;
				memory.GetComponent<Game_m>().count_kill_level_bonus ++;
				memory.GetComponent<Game_m>().count_coin_level_bonus +=Coin ;

			}
		}

		//xu ly 
		GetComponent<Animator>().enabled = false;		
		// The parent fades over 1 s and is destroyed after 2 s, once the fade has finished.
		iTween.FadeTo(transform.parent.gameObject, 0f, 1f);
		//xoa quai vat
		Destroy(transform.parent.gameObject, 2f);
	}
	// instan skill_attack
	public void Ins_skill() { 
		// The projectile spawns at Skill_parrent and is parented to objParrent, which boss_die
		// clears. Renaming it removes the "(Clone)" suffix that Unity adds.
		GameObject skill_ins = Instantiate(Skill, Skill_parrent.transform.position, Quaternion.identity) as GameObject;
		skill_ins.transform.parent = objParrent.transform;
		skill_ins.name = Skill.name;
		//show am thanh
		if (btn_MusicAndSound_ingame.is_sound == 0) {
			// Muted when is_sound is 0, full volume otherwise.
			skill_ins.GetComponent<AudioSource>().volume = 0;
		}
		else {
			skill_ins.GetComponent<AudioSource>().volume = 1;
		}
	}

	public void boss_die() {
        if(Application.loadedLevelName == "Game")
        {
            
            character.GetComponent<Animator>().Play("Character_Animation");
            die_boss = true;
            // The saved "level" rises only when the new count is higher. For example, stored 4
            // with level_count reaching 5 saves 5, while reaching 3 leaves 4.
            Game_Manager.level_count +=1;
            if(Game_Manager.level_count > PlayerPrefs.GetInt("level")){
                PlayerPrefs.SetInt("level",Game_Manager.level_count);
            }
            // In-game buttons lose their colliders and vanish instantly, so no input reaches them
            // after the win.
            Transform btn_game = GameObject.Find("Button_game").transform;
            foreach (Transform item in btn_game) {
                item.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.FadeTo(item.gameObject, 0f, 0f);

            }
        }
        else if(Application.loadedLevelName == "Game_yamada"){
            // The yamada scene uses its own level counter and save key, and also hides icon_skill.
            character.GetComponent<Animator>().Play("waiting");
            die_boss = true;
            Game_Manager.level_count_yamada +=1;
            icon_skill.transform.localScale = new Vector3(0,0,0);
            if(Game_Manager.level_count_yamada > PlayerPrefs.GetInt("level_yamada")){
                PlayerPrefs.SetInt("level_yamada",Game_Manager.level_count_yamada);
            }
            Transform btn_game = GameObject.Find("Button_game1").transform;
            foreach (Transform item in btn_game) {
                item.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                iTween.FadeTo(item.gameObject, 0f, 0f);

            }
        }

        // The game-over panel is shown as "complete" and slides to the origin after 2 s. The timer
        // pauses, Game_m records the level, and the dimming panel fades in after 1 s.
        GameObject panel = GameObject.Find("Panel").transform.FindChild("Panel_GameOver").gameObject;
        panel.transform.localScale = new Vector3(1,1,1);
        panel.GetComponent<Panel_game_show>().p_complete();
       iTween.MoveTo(panel, iTween.Hash("position" , new Vector3(0,0,0),"time",0.5f,"delay",2f));
        
        GameObject time_game = panel.transform.FindChild("Time_game").gameObject;
        time_game.GetComponent<Time_game>().pause_count_time();

        GameObject memory = GameObject.Find("Memory_game").gameObject;
        memory.GetComponent<Game_m>().level(1);

        GameObject panel_mo = GameObject.Find("Panel").transform.FindChild("panel_mo").gameObject;
        iTween.FadeTo(panel_mo, iTween.Hash("alpha", 1f,"time", 0.5f ,"delay", 1f));
        // Removes every projectile still parented under objParrent.
        foreach (Transform item in objParrent.transform) {

            Destroy(item.gameObject);
        }
        
    }
    //function khi game pause
    public void game_pause_enemys()
    {
        // Stops the attack loop.
        CancelInvoke("Attack");
        // A dying enemy keeps its Die animation, so die() still runs.
        if (HitPoint >= 1) {
            // Shows the "Dung" animation for living enemies.
            GetComponent<Animator>().Play("Dung");
        }
    }
    //function khi game resume
    public void game_resume_enemys()
    {
        // Restarts with the full start_attack delay, not the interval remaining at pause. A dead
        // enemy stays without attacks.
        if (HitPoint >= 1) {
            InvokeRepeating("Attack", start_attack, Speed_Attack);
        }
    }

	void slider_hitpoint_boss(){
	}

    void boxC()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }


	//tutorial
    public void GrandTutorial(){
        // Before checkDenfen1 is set, button "5" shows the arrow and "hold" hint in place of its
        // normal image.
        if(Application.loadedLevelName == "Tutorial"){
            if(TutorialBtnGame.checkDenfen1 == false){
                 Transform arrow_par = GameObject.Find("Button_game").transform.FindChild("5").FindChild("arrow_par");
                arrow_par.gameObject.SetActive(true);

                Transform hold = GameObject.Find("Button_game").transform.FindChild("5").FindChild("hold");
                hold.gameObject.SetActive(true);

                Transform hold_2 = GameObject.Find("Button_game").transform.FindChild("5").FindChild("5");
                hold_2.gameObject.SetActive(false);

                // The hold hint on button "5" shows for 1 s, then hideHoldHint restores the normal
                // button.
                Invoke("hideHoldHint",1);

            }

        }
    }

    public void tutorial(float timeA){
        // Tutorial attacks start after timeA seconds and repeat every 5 s, but play only while
        // actTu is true.
        InvokeRepeating("attackTutorial",timeA,5);
    }

    void attackTutorial(){
        if(actTu){
            gameObject.GetComponent<Animator>().Play("Attack");
        }

    }

    public void batBox(){
        if(Application.loadedLevelName == "Tutorial"){
            // After checkDenfen1 is set, the hint on button "5" shows "tap" instead of "hold".
            if(TutorialBtnGame.checkDenfen1 == true ){
                 Transform arrow_par = GameObject.Find("Button_game").transform.FindChild("5").FindChild("arrow_par");
                arrow_par.gameObject.SetActive(true);

                Transform hold = GameObject.Find("Button_game").transform.FindChild("5").FindChild("tap");
                hold.gameObject.SetActive(true);

                Transform hold_2 = GameObject.Find("Button_game").transform.FindChild("5").FindChild("5");
                hold_2.gameObject.SetActive(false);
            }
        }
    }
   
    public void GrandSlowAnimation(){
        if(Application.loadedLevelName == "Tutorial"){
            if(TutorialBtnGame.checkDenfen1 == true ){
                // Slows this enemy to a tenth of normal speed and raises the shared slow flag.
                gameObject.GetComponent<Animator>().speed = 0.1f;
                TutorialBtnGame.slow = true;           
            }
        }
    }
    public void GrandNormanAnimation(){
        if(Application.loadedLevelName == "Tutorial"){
            if(TutorialBtnGame.checkDenfen1 == true ){

                // Reverses GrandSlowAnimation and batBox: normal speed, the tap hint hidden, the
                // normal button shown and the slow flag cleared.
                gameObject.GetComponent<Animator>().speed = 1;

                Transform arrow_par = GameObject.Find("Button_game").transform.FindChild("5").FindChild("arrow_par");
                arrow_par.gameObject.SetActive(false);

                Transform hold = GameObject.Find("Button_game").transform.FindChild("5").FindChild("tap");
                hold.gameObject.SetActive(false);

                Transform hold_2 = GameObject.Find("Button_game").transform.FindChild("5").FindChild("5");
                hold_2.gameObject.SetActive(true);

                TutorialBtnGame.slow = false;  
            }

        }
    }
    public void checkCompleted(){
         // showTitle7 runs after 0.2 s. Title "7" is shown fully, then fades out over 0.5 s after a
         // 2 s wait.
         Invoke("showTitle7",0.2f);
    }
    void showTitle7(){
      if(Application.loadedLevelName == "Tutorial"){
            if(TutorialBtnGame.checkDenfen1 == true){
              if(TutorialBtnGame.tutoCompleted == false){
                 // Title "7" is shown only once d5 has reached 1 and the tutorial is not yet
                 // marked complete.
                 if(TutorialBtnGame.d5 >= 1){
                     Transform cc = GameObject.Find("Title").transform.FindChild("7");
                     iTween.FadeTo(cc.gameObject,1,0);
                     iTween.FadeTo(cc.gameObject,iTween.Hash("alpha",0f,"time",0.5f,"delay",2f));
                 }
                    
                }
            }
        }
   }

   /// <summary>
   /// Reverses GrandTutorial's hint on button "5".
   /// </summary>
   void hideHoldHint(){
        Transform arrow_par = GameObject.Find("Button_game").transform.FindChild("5").FindChild("arrow_par");
        arrow_par.gameObject.SetActive(false);

        Transform hold = GameObject.Find("Button_game").transform.FindChild("5").FindChild("hold");
        hold.gameObject.SetActive(false);

        Transform hold_2 = GameObject.Find("Button_game").transform.FindChild("5").FindChild("5");
        hold_2.gameObject.SetActive(true);
   }

   public void skill_boss(){
       // Only an enemy named "boss_5" has its "skill_boss" child toggled. Others ignore these
       // calls.
       if(name == "boss_5"){
           transform.FindChild("skill_boss").gameObject.SetActive(true);
       }
   }

   public void des_skill_boss(){
       if(name == "boss_5"){
           transform.FindChild("skill_boss").gameObject.SetActive(false);
       }
   }
}
