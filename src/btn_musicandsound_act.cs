/*
 * Runs the music, sound, resume and weapons buttons of the option menu. Music and sound state live
 * in the static counters of btn_MusicAndSound_ingame, where an odd count means off. Start resets
 * the counters in main, re-reads them in GameStart scenes so the icons match, and hides the panels
 * of non-zero menu types.
 */
using UnityEngine;

public class btn_musicandsound_act : MonoBehaviour
{
		private GameObject bgm;
		public GameObject is_on;
		public GameObject is_off;
		/// <summary>
		/// 0 marks the main menu's own buttons; any other value makes Start collapse panel_buy and
		/// panel_option.
		/// </summary>
		public int type_menu;
		public GameObject panel_buy;
		public GameObject panel_option;
		public GameObject panel_act;
		public GameObject panelMo;
		public GameObject btnPlay;
		public GameObject cir;
		public GameObject btn_l;

		void Start ()
		{
				bgm = GameObject.Find ("BGM").gameObject;
				if (Application.loadedLevelName == "main" && type_menu == 0) {
						// Entering main turns sound on and zeroes both counters, so the state
						// begins fresh from the main menu.
						btn_MusicAndSound_ingame.is_sound = 1;
						btn_MusicAndSound_ingame.count_music = 0;
						btn_MusicAndSound_ingame.count_sound = 0;
						is_on.SetActive (true);
						is_off.SetActive (false);
				}
				if (Application.loadedLevelName == "GameStart" || Application.loadedLevelName == "GameStart_yamada") {
						if (this.name == "btn_music") {
								// Re-applies the saved state rather than toggling it: an odd count
								// mutes the BGM and shows the off icon.
								if (btn_MusicAndSound_ingame.count_music % 2 == 1) {
										bgm.GetComponent<AudioSource> ().volume = 0f;
										is_on.SetActive (false);
										is_off.SetActive (true);
								} else {
										bgm.GetComponent<AudioSource> ().volume = 1f;
										is_on.SetActive (true);
										is_off.SetActive (false);
								}
						} else
								if (this.name == "btn_sound") {
										if (btn_MusicAndSound_ingame.count_sound % 2 == 1) {
												btn_MusicAndSound_ingame.is_sound = 0;
												is_on.SetActive (false);
												is_off.SetActive (true);
										} else {
												btn_MusicAndSound_ingame.is_sound = 1;
												is_on.SetActive (true);
												is_off.SetActive (false);
										}
								}
				}
				if (type_menu != 0) {
						
						iTween.ScaleTo (panel_buy, new Vector3 (0f, 0f, 0f), 0f);
						iTween.FadeTo (panel_buy, 0f, 0f);
						iTween.ScaleTo (panel_option, new Vector3 (0f, 0f, 0f), 0f);
						iTween.FadeTo (panel_option, 0f, 0f);
				}
		}

		void OnMouseDown ()
		{
				if (this.name == "btn_music") {
						// Each click adds one: a count of 0 becomes 1, which is odd, so the music
						// mutes; the next click makes 2 and restores volume 1.
						btn_MusicAndSound_ingame.count_music = btn_MusicAndSound_ingame.count_music + 1;
			
						if (btn_MusicAndSound_ingame.count_music % 2 == 1) {
								bgm.GetComponent<AudioSource> ().volume = 0f;
								is_on.SetActive (false);
								is_off.SetActive (true);
						} else {
								bgm.GetComponent<AudioSource> ().volume = 1f;
								is_on.SetActive (true);
								is_off.SetActive (false);
						}
				}
				if (this.name == "btn_sound") {
						btn_MusicAndSound_ingame.count_sound = btn_MusicAndSound_ingame.count_sound + 1;
						if (btn_MusicAndSound_ingame.count_sound % 2 == 1) {
								// Sound works through the is_sound flag rather than a volume;
								// other scripts play their clip only while it is 1.
								btn_MusicAndSound_ingame.is_sound = 0;
								is_on.SetActive (false);
								is_off.SetActive (true);
						} else {
								btn_MusicAndSound_ingame.is_sound = 1;
								
								is_on.SetActive (true);
								is_off.SetActive (false);
						}
				}
				if (this.name == "btn_resume") {
						btnResume1 ();
					
				}
				if (this.name == "btn_weapons") {	
						
						// Swaps the option panel for the buy panel: the option panel fades and
						// collapses after 0.5 s, and the buy panel appears at scale 0.7 and fades
						// in.
						iTween.FadeTo (panel_option, 0f, 0.5f);
						iTween.ScaleTo (panel_option,iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0f,"delay",0.5f));
						iTween.ScaleTo (panel_buy, new Vector3 (0.7f, 0.7f, 0.7f), 0f);
						iTween.FadeTo (panel_buy, 1f, 0.5f);
						btn_l.GetComponent<Btn_move_icon>().fa();
				}
		}
	/// <summary>
	/// Closes the option menu and restores what Btn_Shop hid: panel_act in GameStart scenes, and
	/// the play button and cir in main.
	/// </summary>
	public void btnResume1(){
				iTween.FadeTo (panelMo, 0f, 0.5f);
						iTween.FadeTo (panel_option, 0f, 0.5f);
					iTween.ScaleTo (panel_option,iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0f,"delay",0.5f));
						if (Application.loadedLevelName == "GameStart" || Application.loadedLevelName == "GameStart_yamada") {

								iTween.ScaleTo (panel_act, new Vector3 (1f, 1f, 1f), 0f);
								iTween.FadeTo (panel_act, 1f, 0.5f);

						} 
				if(Application.loadedLevelName=="main")
						{
								btnPlay.SetActive(true);
								cir.SetActive(true);
							
						}
}
}
