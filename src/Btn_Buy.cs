/*
 * One click handler is shared by the sword shop's buttons, and each GameObject's name picks its
 * branch: "Buy", "btn_equip", "btn_equip_default", "btn_yes" or "btn_no". A Buy click swaps the
 * shop panel for the question panel and stores the chosen sword id in a static field. A later
 * btn_yes click reads that id, records the purchase through Kho_do and charges the price to the
 * scene's coin key. The equip branches pass a sword id to Kho_do and, in the two game scenes,
 * re-run both Default_Sword displays.
 */
using UnityEngine;

public class Btn_Buy : MonoBehaviour {
	 
	public GameObject panel_question;
	public GameObject panel_parrent;
	public GameObject btn_equiped;
	public GameObject kho_do;
	public Transform sword;
	/// <summary>
	/// Static, so all instances share it. The Buy instance writes it and the btn_yes instance reads
	/// it, so a confirmation relies on an earlier Buy click in this run.
	/// </summary>
	static string name_sword_click;
	public GameObject coin;
	public GameObject coin1;
	public GameObject apply_sword1;
	public GameObject apply_sword2;
	// Use this for initialization
	void Start () {
		// Only the yes button's instance hides the dialog at load, with scale 0 and alpha 0
		// applied in zero time, so the question panel starts invisible.
		if(name == "btn_yes"){

			iTween.ScaleTo(panel_question,new Vector3(0,0,0),0);
			iTween.FadeTo(panel_question,0,0);
		}

	}

	//đưa ra lua chọn
	void OnMouseDown() {
		if(name == "Buy"){
			// The dialog is snapped to 0.7 scale and faded in over 0.5 s. The shop panel fades
			// out, and its shrink to zero is delayed 0.5 s so it runs after the fade finishes.
			iTween.ScaleTo(panel_question,new Vector3(0.7f,0.7f,0.7f),0);
			iTween.FadeTo(panel_question,1,0.5f);
			iTween.FadeTo(panel_parrent,0,0.5f);
			iTween.ScaleTo(panel_parrent,iTween.Hash("scale", new Vector3(0,0,0), "time", 0f,"delay",0.5f));
			// The parent's name is the sword id. Only the child of sword with that name stays
			// active, so the dialog previews just the chosen sword.
			name_sword_click =  transform.parent.name;

			foreach (Transform item in sword) {
				if(item.name == name_sword_click){
				item.gameObject.SetActive(true);
				}
				else{
				item.gameObject.SetActive(false);

				}
			}

		}
		else if(name == "btn_equip")
       {	
			// The parent's name is passed as the sword id. The same three Kho_do calls run in this
			// order for the default equip below, which always uses the id "1".
			kho_do.GetComponent<Kho_do>().re_write_apply(transform.parent.name);
			kho_do.GetComponent<Kho_do>().setActive_Button();
			kho_do.GetComponent<Kho_do>().setup_sword();
            if (Application.loadedLevelName == "Game" || Application.loadedLevelName == "Game_yamada")
            {
                // Start is called directly so both sword displays re-read the new choice during
                // play. The menu scenes skip this call.
                apply_sword1.GetComponent<Default_Sword>().Start();
                apply_sword2.GetComponent<Default_Sword>().Start();
            }
		}
		else if(name == "btn_equip_default")
        {
			kho_do.GetComponent<Kho_do>().re_write_apply("1");
			kho_do.GetComponent<Kho_do>().setActive_Button();
			kho_do.GetComponent<Kho_do>().setup_sword();
            if(Application.loadedLevelName == "Game" || Application.loadedLevelName == "Game_yamada")
            {
                apply_sword1.GetComponent<Default_Sword>().Start();
                apply_sword2.GetComponent<Default_Sword>().Start();
            }
				
		}
		else if(name == "btn_yes")
        {
			// Confirms the purchase for the sword id stored by the last Buy click, then reverses
			// Buy's panel swap.
			kho_do.GetComponent<Kho_do>().re_write_new_sword(name_sword_click);

			iTween.FadeTo(panel_question,0,0.5f);
			iTween.ScaleTo(panel_question,iTween.Hash("scale", new Vector3(0,0,0), "time", 0f,"delay",0.5f));
			iTween.ScaleTo(panel_parrent,new Vector3(0.7f,0.7f,0.7f),0);
			iTween.FadeTo(panel_parrent,1,0.5f);
			if(Application.loadedLevelName == "GameStart" || Application.loadedLevelName == "Game"){
				// The price is the value field of the Btn_Buy_Properties on the kho_do child named
				// after the sword. For example, 500 coins and a price of 200 leave 300.
				// Coin_controller.Start is re-run to refresh the coin display.
				PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - kho_do.transform.FindChild(name_sword_click).gameObject.GetComponent<Btn_Buy_Properties>().value);
				coin.GetComponent<Coin_controller>().Start();
			}
			else if(Application.loadedLevelName == "GameStart_yamada" || Application.loadedLevelName == "Game_yamada")
            {
				// The yamada scenes keep a separate balance under the "Coin_1" key.
				PlayerPrefs.SetInt("Coin_1", PlayerPrefs.GetInt("Coin_1") - kho_do.transform.FindChild(name_sword_click).gameObject.GetComponent<Btn_Buy_Properties>().value);
				coin1.GetComponent<Coin_controller>().Start();
			}
			// Runs after the coin deduction, so it sees the new balance.
			kho_do.GetComponent<Kho_do>().setActive_Button();
		}
		else if(name == "btn_no")
        {
			// Cancelling only restores the panels. Nothing is recorded and no coins change.
			iTween.FadeTo(panel_question,0,0.5f);
			iTween.ScaleTo(panel_question,iTween.Hash("scale", new Vector3(0,0,0), "time", 0f,"delay",0.5f));
			iTween.ScaleTo(panel_parrent,new Vector3(0.7f,0.7f,0.7f),0);
			iTween.FadeTo(panel_parrent,1,0.5f);
		}

    }

}
