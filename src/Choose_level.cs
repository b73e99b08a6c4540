/*
 * Runs one difficulty-tier button (normal, Nightmare or hell) in the "GameStart" or
 * "GameStart_yamada" scene. Start turns the saved overall level into this tier's own progress and
 * locks the tier if that progress is not positive. After a short delay it re-selects the tier the
 * saved level falls in. Selecting a tier, by click or by that delayed call, passes its progress to
 * Choose_act's static fields, refreshes every Choose_act under act, shows the matching icon and
 * lights one progress marker.
 */
using UnityEngine;

public class Choose_level : MonoBehaviour {
	public int value;
	public int value_yamada;
	public Transform act,icon;
	public static int levelAct;
	public GameObject diff,panel_act,btn_option;
	public GameObject[] xoay;
	public GameObject bongMo;

	void Start(){
		// GetInt returns 0 for a key never saved, so a new save starts at level 1 in both modes.
		if (PlayerPrefs.GetInt ("level") == 0) {
			PlayerPrefs.SetInt("level",1);
		}
		if (PlayerPrefs.GetInt ("level_yamada") == 0) {
			PlayerPrefs.SetInt("level_yamada",1);
		}
		Choose_act.setValue = PlayerPrefs.GetInt ("level");
		Choose_act.setValue_yamada = PlayerPrefs.GetInt ("level_yamada");
		foreach (Transform item in act) {
			item.gameObject.GetComponent<Choose_act>().atv();
		}
		// Each tier spans five levels: hell subtracts 10, Nightmare 5 and normal nothing, so a
		// saved level of 7 gives Nightmare 2 and hell -3.
		if (this.name == "hell_act") {
			if(Application.loadedLevelName == "GameStart"){
				value = PlayerPrefs.GetInt ("level") - 10;
			}
			if(Application.loadedLevelName == "GameStart_yamada"){
				value_yamada = PlayerPrefs.GetInt ("level_yamada") - 10;
			}
		}
		if (this.name == "Nightmare_act") {
			if(Application.loadedLevelName == "GameStart"){
				value = PlayerPrefs.GetInt ("level") - 5;
			}
			if(Application.loadedLevelName == "GameStart_yamada"){
				value_yamada = PlayerPrefs.GetInt ("level_yamada") - 5;
			}
		}
		if (this.name == "normal_act") {			
			if(Application.loadedLevelName == "GameStart"){
				value = PlayerPrefs.GetInt ("level");
			
				// The marker at value - 1 is lit, and none is lit when value is outside 1 to 5, as
				// for normal past level 5.
				for (int i=0; i< xoay.Length; i++) {
					xoay[i].SetActive(false);
				}

				if(value < 1 || value > 5){
					for (int i=0; i< xoay.Length; i++) {
						xoay[i].SetActive(false);
					}
				}
				if(value >= 1 && value <= 5){
					xoay[value - 1].SetActive(true);
				}
			}
			if(Application.loadedLevelName == "GameStart_yamada"){
				value_yamada = PlayerPrefs.GetInt ("level_yamada");
				
				for (int i=0; i< xoay.Length; i++) {
					xoay[i].SetActive(false);
				}
				
				if(value_yamada < 1 || value_yamada > 5){
					for (int i=0; i< xoay.Length; i++) {
						xoay[i].SetActive(false);
					}
				}
				if(value_yamada >= 1 && value_yamada <= 5){
					xoay[value_yamada - 1].SetActive(true);
				}

			}
		}

		// A tier with progress of 0 or less is not reached yet: bongMo is shown and the collider
		// is turned off, so a click cannot run OnMouseDown.
		if(Application.loadedLevelName == "GameStart"){
			if(value <= 0){
				bongMo.SetActive(true);
				this.GetComponent<BoxCollider2D>().enabled = false;
			}
		}else if(Application.loadedLevelName == "GameStart_yamada"){
			if(value_yamada <= 0){
				bongMo.SetActive(true);
				this.GetComponent<BoxCollider2D>().enabled = false;
			}
		}

		Invoke("choose_saved_tier",0.1f);
	}

	void OnMouseDown(){
		Choose_act.setValue = value;
		Choose_act.setValue_yamada = value_yamada;
		btn_option.GetComponent<BoxCollider2D> ().enabled = true;
		foreach (Transform item in act) {
			item.gameObject.GetComponent<Choose_act>().atv();
		}
		// Only the icon child named like this tier stays active.
		foreach (Transform item in icon) {
			if(item.name == this.name){
				item.gameObject.SetActive(true);
			}else{
				item.gameObject.SetActive(false);
			}
		}
		if (this.name == "hell_act") {
			// levelAct keeps the offset Start subtracted, so levelAct plus the tier's value gives
			// the overall level back.
			levelAct = 10;
		}
		if (this.name == "Nightmare_act") {
			levelAct = 5;
		}
		if (this.name == "normal_act") {
			levelAct = 0;
		}
		for (int i=0; i< xoay.Length; i++) {
			xoay[i].SetActive(false);
		}
		if(Application.loadedLevelName == "GameStart"){
			if(value < 1 || value > 5){
				for (int i=0; i< xoay.Length; i++) {
					xoay[i].SetActive(false);
				}
			}
			if(value >= 1 && value <= 5){
				xoay[value - 1].SetActive(true);
			}
		}
		if(Application.loadedLevelName == "GameStart_yamada"){
			if(value_yamada < 1 || value_yamada > 5){
				for (int i=0; i< xoay.Length; i++) {
					xoay[i].SetActive(false);
				}
			}
			if(value_yamada >= 1 && value_yamada <= 5){
				xoay[value_yamada - 1].SetActive(true);
			}
			
		}
	}

	void OnMouseUp(){
		iTween.FadeTo (diff, 0, 0.5f);
		iTween.ScaleTo (diff, iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0f, "delay", 0.4f));
	}

	void choose_saved_tier(){
		if(Application.loadedLevelName == "GameStart"){
			// Ranges match the offsets: 1 to 5 normal, 6 to 10 Nightmare, above 10 hell; each tier
			// checks its own name, so one tier runs OnMouseDown.
			if (PlayerPrefs.GetInt ("level") <= 5 && this.name == "normal_act"){
				OnMouseDown();
			}
			if (PlayerPrefs.GetInt ("level") > 5 && PlayerPrefs.GetInt ("level") <= 10 && this.name == "Nightmare_act") {
				OnMouseDown();
			}
			
			if (PlayerPrefs.GetInt ("level") > 10 && this.name == "hell_act") {
				OnMouseDown();
			}
		}
		if(Application.loadedLevelName == "GameStart_yamada"){
			if (PlayerPrefs.GetInt ("level_yamada") <= 5 && this.name == "normal_act"){
				OnMouseDown();
			}
			if (PlayerPrefs.GetInt ("level_yamada") > 5 && PlayerPrefs.GetInt ("level_yamada") <= 10 && this.name == "Nightmare_act") {
				OnMouseDown();
			}
			
			if (PlayerPrefs.GetInt ("level_yamada") > 10 && this.name == "hell_act") {
				OnMouseDown();
			}
		}
	}
}
