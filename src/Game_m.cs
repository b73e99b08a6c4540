/*
 * Shows the end-of-level kill and coin counts, plus bonus counts when Button_inGame.kt_bonus is
 * set. It also compares the coins with the saved best for this level in memory_score and
 * overwrites and saves that entry when it is matched or beaten.
 */
using UnityEngine;
public class Game_m : MonoBehaviour
{
	public int count_kill_level;
	public int count_coin_level;
	public int count_kill_level_bonus;
	public int count_coin_level_bonus;
	public GameObject kill;
	public GameObject coin;
	public GameObject kill_bonus;
	public GameObject coin_bonus;
	public string file_read;
	public GameObject count_;
	public GameObject best_score;
	public GameObject game_mn;
	int count;
	int stt;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void level(int a) {
		int b = game_mn.GetComponent<Game_Manager> ().total_enemy;
		kill.GetComponent<Set_number_show> ().set_num (count_kill_level);
		coin.GetComponent<Set_number_show> ().set_num (count_coin_level);
		if (Button_inGame.kt_bonus) {
			kill_bonus.GetComponent<Set_number_show> ().set_num_bonus (count_kill_level_bonus);
			coin_bonus.GetComponent<Set_number_show> ().set_num_bonus (count_coin_level_bonus);
		}
		count = count_.GetComponent<Count_kill_enemys> ().count;
		// Example: 25 kills with total_enemy 10 gives stt 2; with a = 1 the score index is 1.
		stt = count / b;
		// Needs total_enemy above 0, stt - a within the score array, and that entry to parse as an
		// integer.
		int s = int.Parse (GetComponent<memory_score> ().score [stt-a]);
		if (count_coin_level >= s) {
			GetComponent<memory_score> ().score  [stt-a] = count_coin_level.ToString();
			GetComponent<memory_score> ().write_file ();
			best_score.SetActive(true);
			
		}
		else {
			best_score.SetActive(false);
		}
	}
}
