// The rules that play rests on, each through the scene that uses it.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test drives one rule through the scene that uses it, often by setting statics or calling a
/// script's method directly.
/// </summary>
public class RuleTests
{
	static void StartLevel(string scene, int level, System.Action save = null)
	{
		Choose_act.levelStart = level;
		Choose_act.levelStart_yamada = level;
		Button_inGame.kt_bonus = false;
		Start(scene, () => { PlayerPrefs.SetInt("tutorial", 1); save?.Invoke(); });
	}

	static string Sprite(string path) { return Find(path).GetComponent<SpriteRenderer>().sprite?.name; }

	static Enemy_Controller[] Enemies()
	{
		// Reads the enemies slot by slot from Game_Manager.ins and skips empty slots; each
		// controller sits on the first child of its slot object.
		return Engine.Locate("GameManager").GetComponent<Game_Manager>().ins.Where(e => e != null).Select(e => e.transform.GetChild(0).GetComponent<Enemy_Controller>()).ToArray();
	}

	[Theory]
	[InlineData(7, "boss_2")]
	[InlineData(10, "boss_5")]
	public void TheLevelPicksItsBossOnceTheWaveIsKilled(int level, string boss)
	{
		StartLevel("Game", level);
		Wait(1f);
		Assert.Null(Engine.Locate(boss));
		// Setting count_die to 5, the wave's kill count, brings the boss within 1.1 s; in these
		// cases the boss number is level % 5 with 0 read as 5, so 7 gives boss_2 and 10 gives
		// boss_5.
		Game_Manager.count_die = 5;
		Wait(1.1f);
		Assert.NotNull(Engine.Locate(boss));
		// Only a level that is a multiple of 5 sets levelChuyen: true for 10, false for 7.
		Assert.Equal(level % 5 == 0, Game_Manager.levelChuyen);
		// The next wave, as btn_next1 starts it, shows only its own background.
		Find("GameManager").GetComponent<Game_Manager>().Start();
		Wait(0.1f);
		// Calling Start again must leave exactly one background child active.
		Assert.Single(Find("backgroud").transform.Cast<Transform>(), t => t.gameObject.activeSelf);
	}

	[Fact]
	public void EnemiesFillThreeSlotsAndMoveUpWhenTheFrontOneDies()
	{
		StartLevel("Game", 3);
		Wait(14f);
		Enemy_Controller[] enemies = Enemies();
		Assert.Equal(3, enemies.Length);
		// After 14 s the three slots are filled at x 0, 2.5 and 5, and a level 3 enemy has 33 hit
		// points.
		Assert.Equal(new[] { 0f, 2.5f, 5f }, enemies.Select(e => e.transform.position.x));
		Assert.Equal(33f, enemies[2].HitPoint, 3);
		GameObject second = enemies[1].transform.parent.gameObject;
		enemies[0].die();
		Wait(2.1f);
		// Killing the front enemy moves the second one to x 0 within 2.1 s, pays 10 coins and
		// counts one death.
		Assert.Equal(0f, second.transform.position.x, 3);
		Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, Game_Manager.count_die);
	}

	[Fact]
	public void BlockingLowersTheDamageAndTheNextHitIsParried()
	{
		StartLevel("Game", 1);
		var hero = Find("Parrent/Character").GetComponent<Character_Controller>();
		Wait(5f);
		Find("GameManager").GetComponent<Game_Manager>().game_pause();
		Enemy_Controller enemy = Enemies()[0];
		enemy.Ins_skill();
		Wait(1.2f);
		// An unblocked skill leaves the hero at 92; with 5 held, the next skill lowers health to
		// 87 and does not count as a parry.
		Assert.Equal(92f, hero.HitPoint);
		Assert.True(Engine.Hold(Find("5")));
		Wait(0.5f);
		enemy.Ins_skill();
		Wait(1.2f);
		Assert.Equal(87f, hero.HitPoint);
		Assert.Equal(0, Character_Controller.count_phandon);
		enemy.Ins_skill();
		Wait(1.2f);
		// A further skill while still holding does no damage and counts the first parry.
		Assert.Equal(87f, hero.HitPoint);
		Assert.Equal(1, Character_Controller.count_phandon);
		Engine.Release(Find("5"));
	}

	[Fact]
	public void FourKillsHealByTheSwordsDefenceUpToFullHealth()
	{
		StartLevel("Game", 1, () => File.WriteAllText(Path.Combine(Application.persistentDataPath, "sword_save.txt"), "4,1,4,"));
		var hero = Find("Parrent/Character").GetComponent<Character_Controller>();
		Wait(0.1f);
		hero.HitPoint = 50;
		Character_Controller.countMana = 3;
		hero.SetManaHoi();
		// With sword 4, three kills heal nothing; a fourth heals 3 (50 to 53) and sets countMana
		// back to 1.
		Assert.Equal(50f, hero.HitPoint);
		Character_Controller.countMana = 4;
		hero.SetManaHoi();
		Assert.Equal(53f, hero.HitPoint);
		Assert.Equal(1, Character_Controller.countMana);
		hero.HitPoint = 99;
		hero.hoiManaBoss();
		// hoiManaBoss heals no higher than 100, so 99 becomes 100.
		Assert.Equal(100f, hero.HitPoint);
	}

	[Fact]
	public void ButtonThreeFillsTheGaugeThatUnlocksOneAndFour()
	{
		StartLevel("Game", 1);
		Wait(3.5f);
		for (int i = 0; i < 3; i++) { Tap("3"); Wait(0.3f); }
		// Three presses of 3 light three of the four gauge lights, which enables button 1 but not
		// button 4.
		Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => Find("gauge/light" + i).activeSelf));
		Assert.True(Find("Button_game/1").GetComponent<Collider2D>().enabled);
		Assert.False(Find("Button_game/4").GetComponent<Collider2D>().enabled);
		Assert.Equal(2, Find("Button_game/4/4").GetComponent<SpriteRenderer>().sortingOrder);
		Tap("1");
		// Button 1 spends light0 and turns its own collider off; six more presses light light3,
		// which button 4 spends.
		Assert.False(Find("gauge/light0").activeSelf);
		Assert.False(Find("Button_game/1").GetComponent<Collider2D>().enabled);
		for (int i = 0; i < 6; i++) { Tap("3"); Wait(0.3f); }
		Assert.True(Find("gauge/light3").activeSelf);
		Tap("4");
		Assert.False(Find("gauge/light3").activeSelf);
	}

	[Fact]
	public void YamadasGaugeStopsAtZeroWhenTheDoorOpensEveryButton()
	{
		StartLevel("Game_yamada", 1);
		Find("bg_effect1").SetActive(true);
		Wait(0.1f);
		Find("bg_effect1").GetComponent<Bg_eff_control>().c_ani();
		Wait(3.1f);
		Tap("1");
		Wait(1.5f);
		Tap("3");
		// After the door animation and a use of button 1, one press of 3 must light light0 again.
		Assert.True(Find("gauge/light0").activeSelf);
	}

	[Theory]
	[InlineData(130, 6, "s")]
	[InlineData(130, 5, "a")]
	[InlineData(100, 4, "b")]
	[InlineData(70, 4, "b")]
	[InlineData(70, 3, "c")]
	[InlineData(45, 2, "d")]
	[InlineData(10, 9, "d")]
	public void TheRankComesFromTheTimeAndTheParries(int seconds, int parries, string rank)
	{
		// The cases fix the rank for each time and parry count: 130 s with 6 parries gives s and
		// with 5 gives a, 70 s with 4 gives b and with 3 gives c, and 10 s with 9 still gives d.
		StartLevel("Game", 1);
		Wait(0.1f);
		Time_game.count_time_total = seconds;
		Character_Controller.count_phandon = parries;
		Find("Panel_GameOver").GetComponent<Panel_game_show>().p_complete();
		Assert.Equal(new[] { rank }, Find("Panel_GameOver/rank").GetComponentsInChildren<SpriteRenderer>(false).Select(r => r.name));
		// p_complete shows one active rank sprite named after the rank and resets the level time
		// to 0.
		Assert.Equal(0, Time_game.count_time_total);
	}

	[Fact]
	public void TheBestCoinsOfAWaveAreKeptInTheSaveFile()
	{
		StartLevel("Game", 1);
		Wait(0.1f);
		var memory = Find("Memory_game").GetComponent<Game_m>();
		// 30 coins over five kills is a new best and a later 20 is not, so the save file keeps 30
		// while the panel shows the latest 20.
		Find("Count_Kill").GetComponent<Count_kill_enemys>().count = 5;
		memory.count_coin_level = 30;
		memory.level(1);
		Assert.True(Find("Memory_game").GetComponent<Game_m>().best_score.activeSelf);
		memory.count_coin_level = 20;
		memory.level(1);
		Assert.False(memory.best_score.activeSelf);
		Assert.StartsWith("30,0,", File.ReadAllText(Path.Combine(Application.persistentDataPath, "save_file.txt")));
		Assert.Equal(new[] { "2", "0" }, new[] { "coin_0", "coin_1" }.Select(p => Sprite("Panel_GameOver/coin/" + p)));
	}

	[Fact]
	public void TheClockShowsMinutesAndSecondsAndTheBonusClockStartsOnlyWhenAsked()
	{
		StartLevel("Game", 1);
		Wait(0.1f);
		var clock = Find("Panel_GameOver/Time_game").GetComponent<Time_game>();
		clock.pause_count_time();
		// 75 calls show 1 minute 15 seconds: a blank first digit, then 1, 1, 5.
		for (int i = 0; i < 75; i++) clock.time_count();
		Assert.Equal(new[] { null, "1", "1", "5" }, Enumerable.Range(0, 4).Select(i => Sprite("Panel_GameOver/Time_game/Time_game_" + i)));
		var bonus = Find("Panel_bonus/Time_game").GetComponent<Time_bonus>();
		Wait(2f);
		// The bonus clock stays blank until time_bonus, freezes on pause_count_time, and after
		// delete_time counts again from 0.
		Assert.Null(Sprite("Panel_bonus/Time_game/Time_game_2"));
		bonus.time_bonus();
		Wait(2.1f);
		Assert.Equal("2", Sprite("Panel_bonus/Time_game/Time_game_2"));
		bonus.pause_count_time();
		Wait(2f);
		Assert.Equal("2", Sprite("Panel_bonus/Time_game/Time_game_2"));
		bonus.delete_time();
		bonus.time_bonus();
		Wait(1.1f);
		Assert.Equal("1", Sprite("Panel_bonus/Time_game/Time_game_2"));
	}

	[Fact]
	public void EachBonusSideHoldsItsEnemiesAtItsOwnPoint()
	{
		StartLevel("Game", 1);
		Button_inGame.kt_bonus = true;
		Find("GameManager").GetComponent<Game_Manager>().game_pause();
		Find("bonus").SetActive(true);
		var points = new System.Collections.Generic.Dictionary<string, Vector3> {
			{ "GameManager_bonus", new Vector3(4, -2, 0) }, { "GameManager_bonus_trai", new Vector3(-4, -2, 0) },
			{ "GameManager_bonus_tren", new Vector3(0, 6, 0) }, { "GameManager_bonus_duoi", new Vector3(0, -12, 0) } };
		var held = new System.Collections.Generic.HashSet<string>();
		for (int step = 0; step < 40; step++) {
			Wait(0.5f);
			foreach (var side in points) {
				GameObject front = Find("bonus/" + side.Key).GetComponent<manager_bonus>().ins[0];
				// A front enemy with an iTween is still moving, so only a resting one is checked
				// against its side's point.
				if (front == null || front.GetComponent<iTween>() != null) continue;
				held.Add(side.Key);
				// The positions are compared as text; Vector3's ToString rounds to two decimals,
				// so float drift below that passes.
				Assert.Equal(side.Value.ToString(), front.transform.position.ToString());
			}
		}
		// Over 40 half-second steps, at least three of the four sides must have held a resting
		// enemy.
		Assert.True(held.Count >= 3);
		Button_inGame.kt_bonus = false;
	}

	[Fact]
	public void EndingPagesStopAtTheFourth()
	{
		Start("Ending_yosuke");
		for (int i = 0; i < 5; i++) { Tap("box"); Wait(3.1f); }
		// Five taps 3.1 s apart stop the page count at 4.
		Assert.Equal(4, Find("box").GetComponent<hien_ht>().count);
		Assert.True(Find("Ending/4").activeSelf);
	}

	[Fact]
	public void SavedSwordsAreReadBackAndEquippingInALevelChangesTheShownSword()
	{
		StartLevel("Game", 1, () => File.WriteAllText(Path.Combine(Application.persistentDataPath, "sword_save.txt"), "2,1,2,"));
		Wait(0.1f);
		// A saved "2,1,2," equips sword 2 and shows its sprite on the hero.
		Assert.Equal("2", PlayerPrefs.GetString("Sword_chose"));
		Assert.Equal("sword2", Sprite("Parrent/Character/sword"));
		Tap("Option");
		Wait(1f);
		Tap("btn_weapons");
		Wait(1f);
		Tap("btn_equip_default");
		// Equipping from the level's shop changes the hero's sword sprite at once, with no wait.
		Assert.Equal("sword1", Sprite("Parrent/Character/sword"));
		Tap("Btn_Right");
		Tap("kho_do/2/btn_equip");
		Assert.Equal("sword2", Sprite("Parrent/Character/sword"));
	}

	[Fact]
	public void InLevelMusicAndSoundSwitchesHoldAcrossAReload()
	{
		StartLevel("Game", 1);
		Tap("Option");
		Wait(1f);
		Tap("btn_music");
		Tap("btn_sound");
		Assert.Equal(0f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
		Assert.Equal(0f, Find("bg_sound/wind").GetComponent<AudioSource>().volume);
		Assert.Equal(0f, Find("Parrent/Character").GetComponent<AudioSource>().volume);
		Assert.Equal(0, btn_MusicAndSound_ingame.is_music);
		Tap("btn_replay");
		Wait(0.1f);
		Assert.True(Find("btn_sound/is_off").activeSelf);
		// After btn_replay the hero's sound stays off, until both switches turn BGM back to 1 and
		// is_sound to 1.
		Assert.Equal(0f, Find("Parrent/Character").GetComponent<AudioSource>().volume);
		Tap("Option");
		Wait(1f);
		Tap("btn_music");
		Tap("btn_sound");
		Assert.Equal(1f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
		Assert.Equal(1, btn_MusicAndSound_ingame.is_sound);
	}
}
