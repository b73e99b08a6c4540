/*
 * Runs the tutorial's intro and its enemy spawning. Two captions appear one after another on taps,
 * and then button "3" is unlocked for TutorialBtnGame. Each InsEnemy call spawns an enemy that
 * slides in from the right, and from the fifth spawn on it also starts the defense stage. Delayed
 * Invoke and coroutine calls reach the enemy's Enemy_Controller through its child named like the
 * prefab.
 */
using UnityEngine;
using System.Collections;

public class _Tutorial : MonoBehaviour {
	public Transform btn;
	public GameObject enemy,enemyTutorial;
	
	public GameObject title1,title2,btn3,arrow,tap,countDie,title5,titleHoiMau,character;
	public GameObject btn5;
	/// <summary>
	/// Input gate: while it is true, Update ignores the mouse. time_check clears it after each
	/// caption has had time to fade in.
	/// </summary>
	bool click;
	int count,count_spawn;
	int numDie;
	GameObject enemy_ins;

	// Use this for initialization
	void Start () {
		click = true;
		count = 0;
		count_spawn = 0;
		foreach(Transform child in btn)
		{
			iTween.FadeTo (child.gameObject, iTween.Hash ("alpha", 1f, "time", 0f,"delay",0.1f));
		}

		iTween.FadeTo (title1, 0f,0f);
		iTween.FadeTo (title2, 0f,0f);

		iTween.FadeTo (title1, iTween.Hash ("alpha", 1f, "time", 1f,"delay",0.1f));
		iTween.FadeTo (titleHoiMau, 0f,0f);



		Invoke ("time_check",1.1f);

	 InsEnemy (); 
	}
	
	// Update is called once per frame
	
	void Update () {
		if( !click)
		{
			if(Input.GetKey(KeyCode.Mouse0))
			{
				// GetKey reports a held button on every frame, but each branch sets click at once,
				// so one hold advances only one step. Nothing here clears click after count
				// reaches 2.
				count++;


				if(count == 1){

					iTween.FadeTo (title1, 0f,0f);
					iTween.FadeTo (title2, iTween.Hash ("alpha", 1f, "time", 1f));
					click = true;
					Invoke ("time_check",1f);
				}
				if(count == 2){

					iTween.FadeTo (title2, 0f,0f);
					click = true;

					actv_btn3();
				}
			}
		}
	}
	

	
	public void InsEnemy()
	{

		enemy_ins = Instantiate(enemy, new Vector3(12,-2,0), Quaternion.identity) as GameObject;
		count_spawn++;
		enemyTutorial = enemy_ins;
		// Instantiate adds "(Clone)" to the name. Renaming the clone keeps
		// FindChild(enemy_ins.name) matching the prefab's child.
		enemy_ins.name = enemy.name;
		iTween.MoveTo(enemy_ins, new Vector3(0,-2,0), 2);
		
		// Fifth and later spawns: the enemy's collider stays off for 2 s and title5 shows from 2.5
		// s to 5 s. Button "3" is locked, the character's health is set to 40, and button "5" is
		// enabled.
		if(count_spawn>4)
		{
			enemy_ins.transform.FindChild(enemy_ins.name).gameObject.GetComponent<BoxCollider2D>().enabled = false;
			Invoke ("enableBoxEnemy",2);
			enemy_act(5);

			iTween.FadeTo (title5, iTween.Hash ("alpha", 1f, "time", 0.5f,"delay",2.5f));
			iTween.FadeTo (title5, iTween.Hash ("alpha", 0f, "time", 0.5f,"delay",4.5f));

			btn3.GetComponent<BoxCollider2D>().enabled = false;
			btn3.transform.FindChild("3").gameObject.GetComponent<SpriteRenderer>().enabled = true;
			arrow.SetActive(false);
			tap.SetActive(false);

			character.GetComponent<Character_Controller>().setMauTutorial(40f);

			iTween.FadeTo (titleHoiMau, 0f, 1f);

			btn5.GetComponent<BoxCollider2D>().enabled = true;

			StartCoroutine(chamtre());
		}
	}

	IEnumerator chamtre(){
		yield return new WaitForSeconds(1f);
		enemy_ins.transform.FindChild(enemy_ins.name).GetComponent<Enemy_Controller>().GrandTutorial();
	}
	 
	/// <summary>
	/// Counter of defeated enemies, shown as numDie of 4.
	/// </summary>
	public void countDieEnemy()
	{
		numDie++;
		countDie.GetComponent<Tutorial_countHit>().setCount(numDie,4);
		countDie.GetComponent<Tutorial_countHit>().playAni();
	}
	
	public void enemy_act(float timeA)
	{
		enemy_ins.transform.FindChild(enemy_ins.name).gameObject.GetComponent<Enemy_Controller>().tutorial(timeA);
	}
	
	void actv_btn3()
	{
		btn3.GetComponent<BoxCollider2D>().enabled = true;
		btn3.transform.FindChild("3").gameObject.GetComponent<SpriteRenderer>().enabled = false;
		arrow.SetActive(true);
		tap.SetActive(true);
	}
	void time_check()
	{
		click = false;
	}
	/// <summary>
	/// Also raises TutorialBtnGame.checkIns once the enemy can be hit.
	/// </summary>
	void enableBoxEnemy()
	{
		enemy_ins.transform.FindChild(enemy_ins.name).gameObject.GetComponent<BoxCollider2D>().enabled = true;
		TutorialBtnGame.checkIns = true;

	}
	
}
