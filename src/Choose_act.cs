/*
 * Handles one act-selection button on the GameStart and GameStart_yamada scenes. atv unlocks the
 * button by enabling its collider and hiding eff when its value, or value_yamada, is at most that
 * scene's static setValue; otherwise it locks the button. A click stores both levelStart values,
 * calls GoogleAdmob's OnMouseDown and OnMouseUp on _gm, and shows the loading object. LoadGame
 * switches to the SceneLoad scene.
 */
using UnityEngine;

public class Choose_act : MonoBehaviour {

	public int value;
	public int value_yamada;
	public static int setValue;
	public static int setValue_yamada;
	public GameObject eff;
	public static int levelStart;
	public static int levelStart_yamada;
	public GameObject [] effArray;

	public GameObject loading;
	public GameObject loadSlider;

	public GameObject _gm;
	// Use this for initialization
	void Start () {

		// Only Act_1 repeats effAvt every 3 s and starts the load bar at zero width.
		if(name == "Act_1"){
			InvokeRepeating("effAvt",0,3);
			loadSlider.transform.localScale = new Vector3(0, 1.3f, 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void atv(){


		if(Application.loadedLevelName == "GameStart"){
			// Example: a setValue of 2 unlocks buttons with value 1 and 2 and locks value 3. In
			// any other scene the button is left as it is.
			if(value <= setValue){
				GetComponent<CircleCollider2D>().enabled = true;
				eff.SetActive(false);
			}	
			else{
				GetComponent<CircleCollider2D>().enabled = false;
				eff.SetActive(true);
			}
		}else if(Application.loadedLevelName == "GameStart_yamada"){
			if(value_yamada <= setValue_yamada){
				GetComponent<CircleCollider2D>().enabled = true;
				eff.SetActive(false);
			}	
			else{
				GetComponent<CircleCollider2D>().enabled = false;
				eff.SetActive(true);
			}
		}
	}

	void OnMouseDown(){
		// The click sound plays only when is_sound is exactly 1.
		if(btn_MusicAndSound_ingame.is_sound == 1){
			AudioSource aus = GetComponent<AudioSource>();
			aus.Play();
		}
		// Example: a value of 2 and a Choose_level.levelAct of 10 give a levelStart of 12. Both
		// fields are set whichever scene is loaded.
		levelStart = value + Choose_level.levelAct;
		levelStart_yamada = value_yamada + Choose_level.levelAct;

		_gm.GetComponent<GoogleAdmob>().OnMouseDown();
		_gm.GetComponent<GoogleAdmob>().OnMouseUp();

		loading.SetActive(true);
	}

	public void effAvt(){

		if(Application.loadedLevelName == "GameStart"){
			// Every effect is hidden first. setValue is used as a 1-based index, so a setValue
			// equal to effArray.Length addresses the last entry.
			for(int i = 0; i < effArray.Length;i++){
				effArray[i].SetActive(false);
			}
			if(setValue <= effArray.Length) effArray[setValue - 1].SetActive(false);
		}else if(Application.loadedLevelName == "GameStart_yamada"){
			for(int i = 0; i < effArray.Length;i++){
				effArray[i].SetActive(false);
			}
			if(setValue_yamada <= effArray.Length) effArray[setValue_yamada - 1].SetActive(false);
		}
		

	}

	void LoadGame(){
		Application.LoadLevel("SceneLoad");
	}

}
