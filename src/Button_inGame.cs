/*
 * Handles every in-game and game-over button, choosing what to do by the clicked object's name.
 * Buttons restore the HUD, music and the option collider, then schedule scene loads with Invoke.
 * btn_next and btn_next1 form a pair: the first hides the HUD and opens the bonus stage, and the
 * second undoes that and resumes or leaves play. Button sounds play only while
 * btn_MusicAndSound_ingame.is_sound is 1.
 */
using UnityEngine;

public class Button_inGame : MonoBehaviour
{
		public GameObject gm;
		public GameObject panel;
		public GameObject memory;
		public GameObject best_score;
		public GameObject panel_mo;
		public GameObject time_game;
		public  Transform rank_par;
		public GameObject btn_option;
		public GameObject _gm;
		public GameObject bonus;
		public GameObject Parrent;
		public GameObject bg_eff;
		public GameObject hitpoint;
		public GameObject backgroud;
		public GameObject button_game;
		/// <summary>
		/// Static flag that is true from btn_next until btn_next1, while the bonus stage is open.
		/// </summary>
		public static bool kt_bonus;
		private GameObject bgm;
		public GameObject icon_skill;
		// Use this for initialization
		void Start ()
		{
				if (bgm != null) {
						bgm = GameObject.Find ("BGM").gameObject;
				}
		}

		private void delay_bonus ()
		{
				// Restarts all four bonus managers; btn_next runs this 4 s after opening the bonus
				// panel.
				bonus.transform.FindChild ("GameManager_bonus").GetComponent<manager_bonus> ().Start ();
				bonus.transform.FindChild ("GameManager_bonus_trai").GetComponent<manager_bonus> ().Start ();
				bonus.transform.FindChild ("GameManager_bonus_tren").GetComponent<manager_bonus> ().Start ();
				bonus.transform.FindChild ("GameManager_bonus_duoi").GetComponent<manager_bonus> ().Start ();
		}

		void OnMouseDown ()
		{
				if (this.name == "btn_ok") {//nut visible cua ingame
			
						GameObject bgm = GameObject.Find ("BGM").gameObject;
						bgm.GetComponent<AudioSource> ().volume = 1f;
						// Switches the shared BGM object to clip 5 of its list and starts it only
						// if it is not already playing, so a running track is not restarted.
						bgm.GetComponent<AudioSource> ().clip = bgm.GetComponent<BgmAoControl> ().bgMusic [5];
						btn_option.GetComponent<BoxCollider2D> ().enabled = true;
						if (!bgm.GetComponent<AudioSource> ().isPlaying) {
								bgm.GetComponent<AudioSource> ().Play ();
						}
						Invoke ("rank_scale", 2f);
						playBtnClick ();
						// Loads character selection 0.5 s later, after the click sound has
						// started.
						Invoke ("loadGameStart", 0.5f);
						// Calls the ad component's press and release handlers directly, as if it
						// had been clicked.
						_gm.GetComponent<GoogleAdmob> ().OnMouseDown ();
						_gm.GetComponent<GoogleAdmob> ().OnMouseUp ();
				}
		
				if (this.name == "btn_rePlay") {//nut replay cua ingame 
			
						GameObject bgm = GameObject.Find ("BGM").gameObject;
						bgm.GetComponent<AudioSource> ().volume = 1f;
						_gm.GetComponent<GoogleAdmob> ().OnMouseDown ();
						_gm.GetComponent<GoogleAdmob> ().OnMouseUp ();
						btn_option.GetComponent<BoxCollider2D> ().enabled = true;
						playBtnClick ();
						Invoke ("rank_scale", 2f);
						// Reloads the scene that is currently loaded, which restarts the level.
						Invoke ("loadSceneGame", 0.5f);
				
				}
		
				if (this.name == "btn_play_main") {//nut play cua man hinh main menu
						
						playBtnClick ();
						Invoke ("loadGameStart", 0.5f);
				}
		
				if (this.name == "btn_next") {//nut tiep tuc cua man hinh gameover dau tien
						// Opening the bonus stage: HUD parts are hidden by scaling them to zero or
						// deactivating them, and the bonus timer starts.
						kt_bonus = true;
						bonus.gameObject.SetActive (true);
						bonus.transform.FindChild ("muiten").localScale = new Vector3 (1f, 1f, 1f);
						Invoke ("delay_bonus", 4f);
						panel.transform.parent.FindChild ("Panel_bonus").FindChild ("Time_game").GetComponent<Time_bonus> ().time_bonus ();
						icon_skill.GetComponent<SpriteRenderer>().enabled=false;
						Parrent.transform.GetChild(0).gameObject.SetActive(false);
						hitpoint.gameObject.SetActive (false);
						panel.transform.localScale = new Vector3 (0f, 0f, 0f);
						backgroud.transform.localScale = new Vector3 (0f, 0f, 0f);
						this.gameObject.SetActive (false);
						button_game.transform.localScale = new Vector3 (0f, 0f, 0f);
						panel_mo.GetComponent<SpriteRenderer> ().enabled = false;
				}
		
		
				if (this.name == "btn_next1") {//nut quay lai khi mua vat pham xog
						kt_bonus = false;
						// Closing the bonus stage: clears both bonus counters, restores the HUD
						// hidden by btn_next, and continues the main game timer.
						panel.transform.FindChild ("Time_game").GetComponent<Time_bonus> ().delete_time ();
						memory.GetComponent<Game_m> ().count_coin_level_bonus = 0;
						memory.GetComponent<Game_m> ().count_kill_level_bonus = 0;
						icon_skill.GetComponent<SpriteRenderer>().enabled=true;
						button_game.transform.localScale = new Vector3 (1f, 1f, 1f);
						Parrent.transform.GetChild(0).gameObject.SetActive(true);
						bg_eff.gameObject.SetActive (true);
						panel.transform.localScale = new Vector3 (1f, 1f, 1f);
						backgroud.transform.localScale = new Vector3 (1f, 1f, 1f);
						hitpoint.gameObject.SetActive (true);
						hitpoint.transform.FindChild ("bg1").gameObject.SetActive (true);
						hitpoint.transform.FindChild ("mana2").gameObject.SetActive (true);			
						hitpoint.transform.FindChild ("icon_Character").gameObject.SetActive (true);
						this.gameObject.SetActive (false);
						bonus.gameObject.SetActive (false);
						_gm.GetComponent<GoogleAdmob> ().OnMouseDown ();
						_gm.GetComponent<GoogleAdmob> ().OnMouseUp ();
						iTween.MoveTo (panel, new Vector3 (0f, 8.97f, 0f), 0.5f);
						// When Game_Manager.levelChuyen is false, play resumes by rerunning
						// Game_Manager.Start; when it is true, the branch below switches the music
						// and leaves for character selection instead.
						if (!Game_Manager.levelChuyen) {
								gm.GetComponent<Game_Manager> ().Start ();
						}
						
						memory.GetComponent<Game_m> ().count_coin_level = 0;
						memory.GetComponent<Game_m> ().count_kill_level = 0;
						best_score.SetActive (false);
						iTween.FadeTo (panel_mo, 0f, 0f);
						time_game.transform.parent.parent.FindChild ("Panel_GameOver").FindChild ("Time_game").GetComponent<Time_game> ().continue_time ();
						Invoke ("rank_scale", 2f);
						btn_option.GetComponent<BoxCollider2D> ().enabled = true;
						playBtnClick ();
						if (Game_Manager.levelChuyen) {
								btn_option.GetComponent<BoxCollider2D> ().enabled = true;
								GameObject bgm = GameObject.Find ("BGM").gameObject;
								bgm.GetComponent<AudioSource> ().clip = bgm.GetComponent<BgmAoControl> ().bgMusic [5];
								if (!bgm.GetComponent<AudioSource> ().isPlaying) {
										bgm.GetComponent<AudioSource> ().Play ();
								}
								Invoke ("loadGameStart", 0.5f);
						}
				}
		
				if (this.name == "btn_next2") {// nut next vao gameover lan 2
						// Picks the ending from the scene name, loading it 2.2 s later; in any
						// other scene this button does nothing.
						if (Application.loadedLevelName == "Game") {
								panel.transform.localScale = new Vector3 (0f, 0f, 0f);
								bg_eff.gameObject.SetActive (true);
								Invoke ("delay1", 2.2f);
								GameObject bgm = GameObject.Find ("BGM").gameObject;
								bgm.GetComponent<AudioSource> ().volume = 1f;
						} else
							if (Application.loadedLevelName == "Game_yamada") {
								panel.transform.localScale = new Vector3 (0f, 0f, 0f);
								bg_eff.gameObject.SetActive (true);	
								Invoke ("delay2", 2.2f);
								GameObject bgm = GameObject.Find ("BGM").gameObject;
								bgm.GetComponent<AudioSource> ().volume = 1f;
						}
				}
		
				if (this.name == "yosuke") {// ket thuc voi yosuke
						Application.LoadLevel ("GameStart");
						GetComponent<AudioSource> ().Play ();
				}
		
				if (this.name == "yamada") {// ket thuc voi yamada
						Application.LoadLevel ("GameStart_yamada");
						GetComponent<AudioSource> ().Play ();
				}
				if (this.name == "mainmenu") {// ket thuc tro ve man hinh main menu
						// Destroys the BGM and LaVang objects before loading main, so they do not
						// carry over into the menu.
						GameObject bgm = GameObject.Find ("BGM").gameObject;
						GameObject bgm1 = GameObject.Find ("LaVang").gameObject;
						Destroy (bgm);
						Destroy (bgm1);
						Application.LoadLevel ("main");
						GetComponent<AudioSource> ().Play ();
				}
		}

		private void delay1 ()
		{
				Application.LoadLevel ("Ending_yosuke");
		}

		private void delay2 ()
		{
				Application.LoadLevel ("Ending_yamada");		
		}

		private void loadGameStart ()
		{
				Application.LoadLevel ("select_nv");
				
		}

		private void loadSceneGame ()
		{
				Application.LoadLevel (Application.loadedLevelName);
		}

		private void loadSceneMain ()
		{
				Application.LoadLevel ("main");
				
		}

		private void playBtnClick ()
		{
				if (btn_MusicAndSound_ingame.is_sound == 1) {
						AudioSource audio = this.GetComponent<AudioSource> ();
						audio.Play ();
				}
		}

		/// <summary>
		/// Resets every child of rank_par to scale 2 and full transparency at once.
		/// </summary>
		private void rank_scale ()
		{
				foreach (Transform item in rank_par) {
						item.transform.localScale = new Vector3 (2, 2, 2);
						iTween.FadeTo (item.gameObject, 0f, 0f);
				}
		}
}
