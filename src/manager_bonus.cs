/*
 * Drives one lane of the bonus round: four managers share this script, and each picks its lane
 * purely from its GameObject name. Timed InvokeRepeating calls spawn an enemy offscreen and tween
 * it to the lane's slot-0 position, while set_position polls once a second for dead enemies. It
 * pays out a coin for each one, crediting PlayerPrefs through the fly_coin and add_coin
 * coroutines. The stateOfGm flag gates spawning and polling, GameOver clears every slot, and
 * game_pause and game_resume forward to the enemies' Enemy_Controller. The enemy counter is per
 * manager, while the death counter is static and shared by all four.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class manager_bonus : MonoBehaviour {
    public GameObject[] enemy;
    public GameObject[] boss;
    public GameObject[] BG;
    private int control_;
    /// <summary>
    /// Slot target positions; only index 0 is ever set, in Start, so indices 1 and 2 stay at the
    /// origin.
    /// </summary>
    private Vector3[] array = new Vector3[3];
    private int check;
    public int total_enemy;
    public GameObject Ins_Coin;
    public GameObject Coin_Pos;
    /// <summary>
    /// Enemy slots; spawners only fill slot 0, and set_position pulls slot i+1 down into slot i
    /// whenever slot i empties.
    /// </summary>
    public GameObject[] ins = new GameObject[3];

    public GameObject character;
    public GameObject bg_none;
    private GameObject coin_;
    public GameObject cc;
    private int coin_value;
    public int count;
    private int stt_boss;
    /// <summary>
    /// Static, so it counts deaths across all four managers; Start resets it to 0.
    /// </summary>
    public static int count_die;
    private int bg_previous;
    private bool check_bool;
    private GameObject boss_ins;

    public Vector3 pos_boss;
    public Transform btn;
    public static int level_count;
    private int level_num;
	/// <summary>
	/// Counts calls to Start on this instance, so that a later call uses the longer spawn delays.
	/// </summary>
	private int count_c = 0;
	/// <summary>
	/// False after GameOver or game_pause; the repeating invokes keep firing but skip their work
	/// while it is false.
	/// </summary>
	private bool stateOfGm;
	/// <summary>
	/// Static flag that show_background sets to true only when stt_boss is 3.
	/// </summary>
	public static bool levelChuyen = false;

	public Transform rankParrent;

	public GameObject bg_den;

    public void Start() {
		bg_den = GameObject.Find("bg_den");
        count = 0;
        count_die = 0;
        level_num = 0;
		stateOfGm = true;

		// Lane targets by name: (4,-2), (-4,-2), (0,6) and (0,-12); any other name leaves array[0]
		// at the origin.
		if (name == "GameManager_bonus") {
			array [0] = new Vector3 (4f, -2f, 0f);
		}
		if (name == "GameManager_bonus_trai") {
			array [0] = new Vector3 (-4f, -2f, 0f);
		}
		if (name == "GameManager_bonus_tren") {
			array [0] = new Vector3 (0f, 6f, 0f);
		}
		if (name == "GameManager_bonus_duoi") {
			array [0] = new Vector3 (0f, -12f, 0f);
		}

        // stt_boss is never assigned here, so it stays 0 and bg_previous wraps to 3.
        bg_previous = stt_boss - 1;
        if (bg_previous < 0) {
            bg_previous = 3;
        }

		count_c++;

		// On the first Start the background fades out and the button fades in over 3 s; spawning
		// begins after 4 s and 5 s. On later calls it begins after 8 s and 9 s.
		if(count_c == 1){
			if (bg_none != null && btn != null) {
				iTween.FadeTo (bg_none, 0f, 3f);
				iTween.FadeTo (btn.gameObject, iTween.Hash ("alpha", 1f, "time", 3f, "delay", 0.2f));
			}	

			InvokeRepeating ("Auto_Ins", 4f, 1);
			InvokeRepeating ("Auto_Ins_1", 5f, 1);
			InvokeRepeating ("set_position", 0f, 1);
		}
		else if(count_c > 1){
			InvokeRepeating ("Auto_Ins", 8f, 1);
			InvokeRepeating ("Auto_Ins_1", 9f, 1);
			InvokeRepeating ("set_position", 0f, 1);
		}
    }
    private void Auto_Ins() {
		if (name == "GameManager_bonus" && stateOfGm) {
			// Range(0,5) on ints yields 0..4, so each second spawns with a 1-in-5 chance, and only
			// if slot 0 is empty.
			int rd = Random.Range (0, 5);
			if (rd < 1) {
				for (int i = 0; i < 1; i++) {
					if (ins [i] == null) {
						int rd1 = Random.Range (0, 5);
						// The enemy array needs at least five prefabs here; the new enemy appears
						// offscreen at x = 14 and then tweens in.
						GameObject temp = (GameObject)Instantiate (enemy [rd1], new Vector3 (14, -1.8f, 0), Quaternion.identity);
						count++;
						// ins[0] is already known to be null, so j = 0 matches at once and the
						// enemy always tweens to array[0] over 1 s.
						for (int j = 0; j < 2; j++) {
							if (ins [j] == null) {
								iTween.MoveTo (temp, array [i], 1f);
								break;
							}
						}
						// Drops the "(Clone)" suffix Unity adds, because set_position and
						// game_pause find the enemy's child by this exact name.
						temp.name = enemy [rd1].name;
						ins [i] = temp;
						break;
					}
				}
				// With total_enemy 10, the 10th spawn cancels this spawner; GameOver resets count,
				// but the cancelled invoke does not restart.
				if (count >= total_enemy) {
					CancelInvoke ("Auto_Ins");
				}
			}
		}
		if (name == "GameManager_bonus_trai" && stateOfGm) {
			// Left lane: a 1-in-4 chance each second, choosing among the first four prefabs,
			// spawned at x = -14.
			int rd = Random.Range (0, 4);
			if (rd < 1) {
				for (int i = 0; i < 1; i++) {
					if (ins [i] == null) {
						int rd1 = Random.Range (0, 4);
						GameObject temp = (GameObject)Instantiate (enemy [rd1], new Vector3 (-14, -1.8f, 0), Quaternion.identity);
						count++;
						for (int j = 0; j < 2; j++) {
							if (ins [j] == null) {
								iTween.MoveTo (temp, array [i], 1f);
								break;
							}
						}
						temp.name = enemy [rd1].name;
						ins [i] = temp;
						break;
					}
				}
				if (count >= total_enemy) {
					CancelInvoke ("Auto_Ins");
				}
			}
		}
    }

    private void Auto_Ins_1() {
		if (name == "GameManager_bonus_tren" && stateOfGm) {
			// Top lane: a 1-in-6 chance each second, spawned at (-5,6); prefab index 2 has its
			// rotation reset to zero.
			int rd = Random.Range (0, 6);
			if (rd < 1) {
				for (int i = 0; i < 1; i++) {
					if (ins [i] == null) {
						int rd1 = Random.Range (0, 5);
						GameObject temp = (GameObject)Instantiate (enemy [rd1], new Vector3 (-5, 6f, 0), Quaternion.identity);
						count++;
						if (rd1 == 2) {
							temp.transform.localEulerAngles = new Vector3 (0, 0, 0);			
						}
						for (int j = 0; j < 2; j++) {
							if (ins [j] == null) {
								iTween.MoveTo (temp, array [i], 1f);
								break;
							}
						}
						temp.name = enemy [rd1].name;
						ins [i] = temp;
						break;
					}
				}
				if (count >= total_enemy) {
					CancelInvoke ("Auto_Ins_1");
				}
			}
		}
		if (name == "GameManager_bonus_duoi" && stateOfGm) {
			// Bottom lane: a 1-in-2 chance each second, choosing prefab 0 or 1, spawned at the
			// target point itself.
			int rd = Random.Range (0, 2);
			if (rd < 1) {
				for (int i = 0; i < 1; i++) {
					if (ins [i] == null) {
						int rd1 = Random.Range (0, 2);
						GameObject temp = (GameObject)Instantiate (enemy [rd1], new Vector3 (0, -12f, 0), Quaternion.identity);
						count++;
						if (rd1 == 2) {
							temp.transform.localEulerAngles = new Vector3 (0, 0, 0);			
						}
						for (int j = 0; j < 2; j++) {
							if (ins [j] == null) {
								iTween.MoveTo (temp, array [i], 1f);
								break;
							}
						}
						temp.name = enemy [rd1].name;
						ins [i] = temp;
						break;
					}
				}
				if (count >= total_enemy) {
					CancelInvoke ("Auto_Ins_1");
				}
			}
		}
    }
    /// <summary>
    /// Runs every second; it only checks slots 0 and 1, reading check_die from the Enemy_Controller
    /// on the child named like the enemy.
    /// </summary>
    private void set_position() {
		if (stateOfGm) {
			for (int i = 0; i < 2; i++) {
				if (ins [i] != null) {
					if (ins [i].transform.FindChild (ins [i].name) != null && ins[i].transform.FindChild(ins[i].name).gameObject.GetComponent<Enemy_Controller>() != null && ins [i].transform.FindChild (ins [i].name).gameObject.GetComponent<Enemy_Controller> ().check_die) {
						// fly_coin takes coin_ and coin_value as it starts, so each death keeps its own.
						coin_ = (GameObject)Instantiate (Ins_Coin, ins [i].transform.position, Quaternion.identity);
						// The payout is read before Destroy, while the enemy's component is still
						// reachable.
						coin_value = ins [i].transform.FindChild (ins [i].name).gameObject.GetComponent<Enemy_Controller> ().Coin;
						Destroy (ins [i].gameObject);
						ins [i] = null;
						// Shifts the next slot down and empties it, so the queue stays packed
						// towards slot 0.
						ins [i] = ins [i + 1];
						ins [i + 1] = null;
						if (ins [i] != null) {
							iTween.MoveTo (ins [i], array [i], 1f);
						}
						StartCoroutine (fly_coin ());
					}
				} else if (ins [i] == null) {
					ins [i] = ins [i + 1];
					ins [i + 1] = null;
					if (ins [i] != null) {
						iTween.MoveTo (ins [i], array [i], 1f);
					}
				}
				if (ins [2] != null && ins [2].transform.FindChild (ins [i].name) != null && ins [2].transform.FindChild (ins [i].name).gameObject.GetComponent<Enemy_Controller> () != null && ins [2].transform.FindChild (ins [i].name).gameObject.GetComponent<Enemy_Controller> ().check_die) {
					ins [2] = null;
				}
			}
			// Uses the shared static count_die, so this manager can stop once the deaths across
			// all lanes reach its own total_enemy.
			if (count_die >= total_enemy) {
				CancelInvoke ("set_position");
			}
		}
    }

    /// <summary>
    /// Called on all four managers when the player is hit; it destroys the enemies in every slot
    /// and the cc object.
    /// </summary>
    public void GameOver() {
        count = 0;

        for (int i = 0; i < ins.Length; i++) {
            if (ins[i] != null) {
                Destroy(ins[i]);
                ins[i] = null;
            }
        }
        Destroy(cc);
		stateOfGm = false;
    }

    IEnumerator fly_coin() {
        GameObject coin = coin_;
        int value = coin_value;
        // Coin timeline: after 0.5 s add_coin starts, and the coin shrinks to half size while
        // flying to Coin_Pos for 1 s, then is destroyed.
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(add_coin(value));
        iTween.MoveTo(coin, Coin_Pos.transform.position, 1f);
        iTween.ScaleTo(coin, new Vector3(0.5f, 0.5f, 0.5f), 1f);
        Destroy(coin, 1f);
    }
    /// <summary>
    /// Credits a second 0.5 s later, about 1 s after the death; the scene "Game" adds to "Coin",
    /// "Game_yamada" to "Coin_1", and any other scene adds nothing.
    /// </summary>
    IEnumerator add_coin(int value) {
        yield return new WaitForSeconds(0.5f);
        if (Application.loadedLevelName == "Game") {
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + value);
        } else if (Application.loadedLevelName == "Game_yamada") {
            PlayerPrefs.SetInt("Coin_1", PlayerPrefs.GetInt("Coin_1") + value);
        }
        // Runs even when no coin was credited, because it is outside the scene checks.
        Coin_Pos.transform.parent.gameObject.GetComponent<Coin_controller>().Start();
    }
    IEnumerator show_background() {
        yield return new WaitForSeconds(0);
		// levelChuyen mirrors whether the background index is 3; stt_boss also indexes BG and
		// bgMusic, which must hold that many entries.
		if (stt_boss == 3) {
			levelChuyen = true;
		} else {
			levelChuyen = false;
		}
        // A duration of 0 applies full scale at once.
        iTween.ScaleTo(BG[stt_boss], new Vector3(1f, 1f, 1f), 0f);
        PlayerPrefs.SetInt("bgNum", stt_boss);
		GameObject bgm = GameObject.Find ("BGM").gameObject;
		bgm.GetComponent<AudioSource>().clip = bgm.GetComponent<BgmAoControl>().bgMusic[stt_boss];
		if (!bgm.GetComponent<AudioSource>().isPlaying) {
			bgm.GetComponent<AudioSource>().Play();
		}
    }

	/// <summary>
	/// Enemies are paused before stateOfGm is cleared; game_resume does the reverse, setting the
	/// flag first.
	/// </summary>
	public void game_pause(){
		if (cc != null) {
			cc.transform.FindChild (cc.name).GetComponent<Enemy_Controller> ().game_pause_enemys ();
		} for (int i = 0; i < 2; i++) {
			if (ins [i] != null) {
				ins [i].transform.FindChild (ins [i].name).GetComponent<Enemy_Controller> ().game_pause_enemys ();
			}
		}
		stateOfGm = false;
	}
	public void game_resume(){
		stateOfGm = true;
		if (cc != null) {
			cc.transform.FindChild (cc.name).GetComponent<Enemy_Controller> ().game_resume_enemys ();
		} for (int i = 0; i < 2; i++) {
			if (ins [i] != null) {
				ins [i].transform.FindChild (ins [i].name).GetComponent<Enemy_Controller> ().game_resume_enemys ();
			}
		}
	}
	/// <summary>
	/// Requires every child of btn to carry a BoxCollider2D.
	/// </summary>
	private void enable_box(){
		foreach(Transform _child in btn){
			_child.gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		}
	}
}
