/*
 * Handles the pause-menu buttons, which share this script and are told apart by name. A panel is
 * hidden by fading out and scaling to zero, and shown by scaling to 0.7 and fading in. "Option"
 * opens the menu and pauses the game through Game_Manager. The other names switch between the
 * option, shop and resign panels, resume, reload the scene or confirm resigning.
 */
using UnityEngine;

public class btn_shop_ingame : MonoBehaviour {
	public GameObject panel_shop, game_manager;
	public Transform button;
	public GameObject panel_option,attack_final,panel_resign,panel_mo1;
	public GameObject btn_l;
	int count;

	// Use this for initialization
	void Start () {

		// Only the "Option" instance collapses the panels at start, so each begins at zero scale
		// and transparent.
		if (this.name == "Option")
		{
			iTween.ScaleTo (panel_shop, new Vector3(0f, 0f, 0f), 0);
			iTween.FadeTo (panel_shop, 0f, 0);

			iTween.ScaleTo (panel_option, new Vector3(0f, 0f, 0f), 0);
			iTween.FadeTo (panel_option, 0f, 0);

			iTween.ScaleTo (panel_resign, new Vector3(0f, 0f, 0f), 0);
			iTween.FadeTo (panel_resign, 0f, 0);

			iTween.FadeTo (panel_mo1, 0f, 0);
		}
	
	}
	
	void OnMouseDown () {
		count++;
		if (this.name == "Option")
		{


			// Opens the option panel and hides the button group while the game is paused.
			iTween.ScaleTo (panel_option, new Vector3(0.7f, 0.7f, 0.7f), 0f);
			iTween.FadeTo (panel_option, 1f,1.0f);

			game_manager.GetComponent<Game_Manager>().game_pause();

			button.gameObject.SetActive(false);

			iTween.FadeTo (panel_mo1, 1.0f,.5f);
			
		}
		
		else if (this.name == "btn_resume")
		{
			btnResume();

			game_manager.GetComponent<Game_Manager>().game_resume();
			
		}
		else if (this.name == "btn_replay")
		{
			Application.LoadLevel(Application.loadedLevelName);
			
		}
		
		else if (this.name == "btn_weapons")
		{
			iTween.FadeTo (panel_option, 0f, 1f);
			// The scale to zero waits 0.5 s so that part of the fade-out is visible before the
			// panel collapses.
			iTween.ScaleTo (panel_option, iTween.Hash("scale", new Vector3(0f,0f,0f),"time", 0f, "delay", .5f));
			iTween.ScaleTo (panel_shop, new Vector3(0.7f, 0.7f, 0.7f), 0f);
			iTween.FadeTo (panel_shop, 1f,1.0f);

			btn_l.GetComponent<Btn_move_icon>().fa();
			
		}
		
		else if (this.name == "btn_back")
		{
			iTween.FadeTo (panel_shop, 0f, 1f);
			iTween.ScaleTo (panel_shop, iTween.Hash("scale", new Vector3(0f,0f,0f),"time", 0f, "delay", .5f));
			iTween.ScaleTo (panel_option, new Vector3(0.7f, 0.7f, 0.7f), 0f);
			iTween.FadeTo (panel_option, 1f,1.0f);
			
		}

		else if (this.name == "btn_resign")
		{
			btnResign();
			
		}
		
		else if (this.name == "btn_yes_r")
		{
			// Confirming resign spawns attack_final at the origin and closes the resign panel.
			Instantiate(attack_final,new Vector3(0,0,0),Quaternion.identity);

			iTween.FadeTo (panel_resign, 0f, 0.5f);
			iTween.ScaleTo (panel_resign, iTween.Hash("scale", new Vector3(0f,0f,0f),"time", 0f, "delay", .5f));
			
		}
		
		else if (this.name == "btn_no_r")
		{
			iTween.ScaleTo (panel_option, new Vector3(0.7f, 0.7f, 0.7f), 0f);
			iTween.FadeTo (panel_option, 1f,1.0f);
			iTween.FadeTo (panel_resign, 0f, 0);
			iTween.ScaleTo (panel_resign, iTween.Hash("scale", new Vector3(0f,0f,0f),"time", 0f, "delay", .5f));
			
		}
		
			
		
	}

	
	public void btnResume()
	{
		iTween.FadeTo (panel_option, 0f, 1f);
		iTween.ScaleTo (panel_option, iTween.Hash("scale", new Vector3(0f,0f,0f),"time", 0f, "delay", .5f));

		// In the scene named "bonus", the button group stays hidden after resuming.
		if(Application.loadedLevelName!="bonus"){
			button.gameObject.SetActive(true);
		}
		iTween.FadeTo (panel_mo1, 0f,.3f);
	}

	public void btnResign(){
		iTween.FadeTo (panel_option, 0f, 0f);
		iTween.ScaleTo (panel_option, iTween.Hash("scale", new Vector3(0f,0f,0f),"time", 0f, "delay", .5f));
		iTween.ScaleTo (panel_resign, new Vector3(0.7f, 0.7f, 0.7f), 0f);
		iTween.FadeTo (panel_resign, 1f,1.0f);
	}

}
