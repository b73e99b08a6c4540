/*
 * Runs one level. Enemies are spawned into three slots (ins) that map to fixed ground positions.
 * Dead enemies are dropped for coins and the slots behind them are shifted forward. When count_die
 * reaches total_enemy, the level's boss appears. Start picks the boss, background and music index
 * stt_boss from the Choose_act level, then starts two repeating Invokes: Auto_Ins spawns and
 * set_position cleans up. stateOfGm gates all three; GameOver and game_pause clear it, game_resume
 * sets it again. Coins fly to Coin_Pos and are then added to a per-scene PlayerPrefs total.
 */
using UnityEngine;
using System.Collections;
public class Game_Manager : MonoBehaviour
{
	public GameObject[] enemy;
	public GameObject[] boss;
	public GameObject[] BG;
	/// <summary>
	/// Slot positions 0, 1 and 2 sit 2.5 units apart on the ground line; slot 0 is the front.
	/// </summary>
	Vector3[] array = new Vector3[3];
	int control_;
	public GameObject[] ins = new GameObject[3];
	int check;
	public int total_enemy;
	/// <summary>
	/// Static and compared with total_enemy; Start and boss_controller reset it to 0.
	/// </summary>
	static public int count_die;
	public GameObject Ins_Coin;
	public GameObject Coin_Pos;
	GameObject coin_;
	public GameObject character;
	public GameObject bg_none;
	public GameObject cc;
	int coin_value;
	/// <summary>
	/// Counts enemies spawned by Auto_Ins, which stops once this reaches total_enemy.
	/// </summary>
	public int count;
	/// <summary>
	/// Index 0 to 4 into boss, BG and the music list; boss_controller advances it after each boss.
	/// </summary>
	int stt_boss;
	int bg_previous;
	bool check_bool;
	GameObject boss_ins;
	public GameObject bg_eff; 
	public Vector3 pos_boss;
	public Transform btn;
	static public int level_count;
	static public int level_count_yamada;
	int level_num;
	/// <summary>
	/// Counts calls to Start on this instance; the first call sets up a fresh level, later calls
	/// move on to the next one.
	/// </summary>
	int count_c;
	bool stateOfGm;
	public Transform rankParrent;
	public void Start ()
	{
		count =0;
		count_die =0;
		level_num=0;
		stateOfGm = true;
		foreach (Transform child in rankParrent) {
			child.gameObject.SetActive(false);
		}

		array [0] = new Vector3 (0.0f, -1.8f, 0.0f);
		array [1] = new Vector3 (2.5f, -1.8f, 0.0f);
		array [2] = new Vector3 (5.0f, -1.8f, 0.0f);
		// bg_previous is the background show_background hides. It is taken from stt_boss before
		// this call reassigns it, and -1 wraps to 4.
		bg_previous = stt_boss -1;
		if (bg_previous < 0) {
			bg_previous =4;
		}

		// show_background yields for one frame before reading stt_boss, so it sees the value set
		// further down in this method.
		StartCoroutine(show_background());

		count_c ++;
		// Example: levelStart 7 gives 7 % 5 - 1 = 1; levelStart 10 gives 0, which maps to 4.
		if (count_c ==1) {
			if (Application.loadedLevelName == "Game") {
				if (Choose_act.levelStart % 5 ==0) {
					stt_boss =4;
				}
				else {
					stt_boss= Choose_act.levelStart % 5 -1;
				}
				level_count = Choose_act.levelStart;
			}
			else if (Application.loadedLevelName == "Game_yamada") {
				if (Choose_act.levelStart_yamada % 5 ==0) {
					stt_boss =4;
				}
				else {
					stt_boss= Choose_act.levelStart_yamada % 5 -1;
				}
				level_count_yamada = Choose_act.levelStart_yamada;
			}
			if (bg_none != null && btn != null) {
				iTween.FadeTo(bg_none,0f,3f);
				iTween.FadeTo(btn.gameObject,0f,0f);
				iTween.FadeTo(btn.gameObject,iTween.Hash("alpha",1f, "time",3f, "delay",0.2f));
			}
			
			// Three seconds matches the fade-ins above, so buttons 3 and 5 become clickable as
			// they finish.
			Invoke("enable_box",3f);

			InvokeRepeating ("Auto_Ins", 4.0f, 1.0f);
			InvokeRepeating ("set_position", 0.0f, 1.0f);
		}
		else if (count_c >1) {
			if (Application.loadedLevelName == "Game") {
				Choose_act.levelStart ++;
			}
			else if (Application.loadedLevelName == "Game_yamada") {
				Choose_act.levelStart_yamada ++;
			}
			bg_none.SetActive(false);
			bg_eff.SetActive(true);
			iTween.FadeTo(bg_eff,1f,0f);
			InvokeRepeating ("Auto_Ins", 8.0f, 1.0f);
			InvokeRepeating ("set_position", 0.0f, 1.0f);
			bg_eff.GetComponent<Animator>().enabled = true;
			bg_eff.GetComponent<Animator>().Play("Open_a_door_Animation");
		}
	
	}

	void Auto_Ins ()
	{	 
		if (stateOfGm) {
			// Values 0 to 2 of 0 to 5 spawn, so each tick has a one-in-two chance.
			check = Random.Range (0, 6);
			if (check < 3) {	
				for (int j =0; j < ins.Length; j++) {
					if (ins[j] == null) {
						// Needs at least six enemy prefabs; the one at index 2 is turned 180°
						// about y to face the other way.
						int i = Random.Range (0, 6);
						GameObject ins1 = Instantiate (enemy [i], new Vector3 (12.0f, -1.8f, 0.0f), Quaternion.identity) as GameObject;
						count ++;
						if (i ==2) {
							ins1.transform.localEulerAngles = new Vector3(0f,180f,0f);
						}
						for (int k =0 ; k <ins.Length ; k++) {
							if (ins[k] ==null) {
								iTween.MoveTo (ins1, array[j], 1.0f);
								break;
							}
						}

						// Giving the clone the prefab's name lets FindChild(name) find the inner
						// object that holds Enemy_Controller.
						ins1.name = enemy[i].name;

						ins [j] = ins1;
						break;
					}
				}
				if (count >= total_enemy) {
					CancelInvoke ("Auto_Ins");
				}
			}
		}
	}
	void set_position ()
	{
		if (stateOfGm) {
			// Only slots 0 and 1 are compacted, since each pulls from the slot behind it.
			for (int  i =0; i <2; i ++){
				if (ins[i] != null){
					if (ins[i].transform.FindChild(ins[i].name) != null && ins[i].transform.FindChild(ins[i].name).gameObject.GetComponent<Enemy_Controller>() != null) {
						if (ins [i].transform.FindChild (ins [i].name).gameObject.GetComponent<Enemy_Controller> ().check_die) {
							coin_ = Instantiate (Ins_Coin, ins [i].transform.position, Quaternion.identity) as GameObject;
							coin_value =  ins [i].transform.FindChild (ins [i].name).gameObject.GetComponent<Enemy_Controller> ().Coin;
							Destroy (ins [i].gameObject);
							ins [i] = null;
							ins [i] = ins [i + 1];
							ins [i + 1] = null;
							if (ins [i] != null) {
								iTween.MoveTo (ins [i], array [i], 1.0f);
							}
							// Starts the coin flight for the coin and value stored just above.
							StartCoroutine(fly_coin());
						} 
					}

				}
				else 
					if (ins [i] == null) {
						
							ins [i] = ins [i + 1];
							ins [i + 1] = null;
							if (ins [i] != null) {
								iTween.MoveTo (ins [i], array [i], 1.0f);
							} 
						
					}
				// A dead enemy in slot 2 is just dropped; no coin is spawned and it is not
				// destroyed here.
				if (ins[2] != null && ins[2].transform.FindChild(ins[2].name) != null && ins[2].transform.FindChild(ins[2].name).gameObject.GetComponent<Enemy_Controller>() != null && ins[2].transform.FindChild(ins[2].name).gameObject.GetComponent<Enemy_Controller>().check_die) {
						ins[2] = null;
				}
			}

			// Once enough kills are counted, the boss spawns once and this cleanup loop stops.
			if (count_die >= total_enemy) {
				boss_controller ();

				CancelInvoke ("set_position");
			}
		}
	}
	
	public void boss_controller ()
	{
		if (stateOfGm) {
			// The boss spawns offscreen at x 15 and slides to x 7 in 0.5 s.
			cc = Instantiate (boss [stt_boss], new Vector3 (15, 0, 0), Quaternion.identity) as GameObject;
			level_num ++;
			count_die = 0;
			iTween.MoveTo (cc, new Vector3 (7, 0, 0), 0.5f);
			cc.name = boss [stt_boss].name;

			check_bool = true;
			// Cycles 0 to 4, then back to 0.
			if (stt_boss >= 4) {
				stt_boss = 0;
			} else {
				stt_boss++;
			}
		}
	}

	public void GameOver ()
	{

		// Stops spawning, cleanup and the boss by destroying every slot and cc, then clearing
		// stateOfGm.
		for (int i =0; i < ins.Length; i ++) {
			if (ins [i] != null) {
				Destroy (ins [i]);
				ins [i] = null;
			}
		}
		Destroy (cc);
		stateOfGm = false;
	}
	IEnumerator fly_coin()
	{
		// Copies the shared coin_ and coin_value before yielding, so a second death in the
		// meantime cannot change this coin.
		GameObject coin = coin_;
		int value = coin_value;
		yield return new WaitForSeconds (0.5f);
		StartCoroutine(add_coin(value));
		iTween.MoveTo (coin, Coin_Pos.transform.position, 1);
		iTween.ScaleTo (coin, new Vector3 (0.5f, 0.5f, 0.5f), 1);
		Destroy (coin, 1f);
	}
	/// <summary>
	/// Runs 1 s after the death: 0.5 s in fly_coin plus 0.5 s here. Each scene keeps its own total,
	/// "Coin" or "Coin_1".
	/// </summary>
	IEnumerator add_coin(int value)
	{
		yield return new WaitForSeconds (0.5f);
		if (Application.loadedLevelName == "Game") {
			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") + value);
			Coin_Pos.transform.parent.gameObject.GetComponent<Coin_controller> ().Start ();
		}
		else if (Application.loadedLevelName == "Game_yamada") {
			PlayerPrefs.SetInt ("Coin_1", PlayerPrefs.GetInt ("Coin_1") + value);
			Coin_Pos.transform.parent.gameObject.GetComponent<Coin_controller> ().Start ();
		}
	}
	public static bool levelChuyen;
	IEnumerator show_background()
	{
		yield return new WaitForSeconds (0);
		BG[bg_previous].gameObject.SetActive(false);
		BG [stt_boss].SetActive (true);
		// Flags the fifth background (index 4).
		if (stt_boss ==4) {
			levelChuyen =true;
		}
		else {
			levelChuyen =false;
		}
		iTween.ScaleTo (BG [stt_boss], new Vector3 (1, 1, 1), 0);
		PlayerPrefs.SetInt ("bgNum",stt_boss);
		GameObject bgm = GameObject.Find ("BGM").gameObject;
		bgm.GetComponent<AudioSource> ().clip = bgm.GetComponent<BgmAoControl> ().bgMusic [stt_boss];
		// Play is called only when nothing is playing, so music already running is not restarted
		// here.
		if (!bgm.GetComponent<AudioSource> ().isPlaying) {
			bgm.GetComponent<AudioSource> ().Play ();

		}
	}
	/// <summary>
	/// Each enemy must have a child named like itself that carries Enemy_Controller.
	/// </summary>
	public void game_pause() {
		if (cc != null) {
			cc.transform.FindChild(cc.name).GetComponent<Enemy_Controller>().game_pause_enemys();
		}
		for (int i =0; i < ins.Length; i ++) {
			if (ins[i] != null) {
				ins[i].transform.FindChild(ins[i].name).GetComponent<Enemy_Controller>().game_pause_enemys();
			}
		}
		stateOfGm = false;
	}
	public void game_resume() {
		stateOfGm = true;
		if (cc != null) {
			cc.transform.FindChild(cc.name).GetComponent<Enemy_Controller>().game_resume_enemys();
		}
		for (int i =0; i < ins.Length; i ++) {
			if (ins[i] != null) {
				ins[i].transform.FindChild(ins[i].name).GetComponent<Enemy_Controller>().game_resume_enemys();
			}
		}
	}
	void enable_box() {
		// Turns on only the "3" and "5" buttons; the others wait for the gauge logic in
		// Game_Button.
		foreach(Transform child in btn) {
			if (child.name == "3" || child.name == "5") {
				child.gameObject.GetComponent<BoxCollider2D>().enabled= true;
			}
		}
	}
}
