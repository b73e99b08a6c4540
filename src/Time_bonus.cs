using UnityEngine;

/// <summary>
/// The bonus round's clock, shown as Time_game shows the level's. It counts only from time_bonus.
/// </summary>
public class Time_bonus : Time_game {

	// Replaces Time_game's Start, which would start the clock with the scene.
	void Start () {
	}

	public void time_bonus() {
		pause_count_time_bonus();
		continue_time();
	}

	public void delete_time() {
		pause_count_time_bonus();
	}
}
