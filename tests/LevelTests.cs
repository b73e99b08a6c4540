// The tutorial, the levels, the bonus round and the endings, played through the host's builders and
// loop.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test drives a scene through Start, Wait, taps and Engine calls, then checks objects found
/// by path, statics and PlayerPrefs; static fields outlive a scene, so a test sets those it relies
/// on.
/// </summary>
public class LevelTests
{
	// Starts a level as the stage select would, at the given level.
	static void StartLevel(string scene, int level, Action save = null)
	{
		// The level goes into both heroes' start statics, so one helper serves Game and
		// Game_yamada; kt_bonus is cleared because BonusKillsAndCoinsAreCountedApart sets it, and
		// a failing test never reaches its own reset.
		Choose_act.levelStart = level;
		Choose_act.levelStart_yamada = level;
		Button_inGame.kt_bonus = false;
		// The action given to Start sets the tutorial key and then runs the caller's save, which
		// the Yamada and sword tests use to write sword_save.txt.
		Start(scene, () => { PlayerPrefs.SetInt("tutorial", 1); save?.Invoke(); });
	}

	// Presses button 3 again and again until the check holds.
	static void Fight(Func<bool> done, float seconds = 90)
	{
		// The counter steps by 0.3 while each round waits 0.25 s, so the default 90 gives 300
		// rounds and 75 s of game time; TryTap is used because a press may be refused, and only
		// done() ends the loop early.
		for (float t = 0; t < seconds && !done(); t += 0.3f) {
			TryTap("3");
			Wait(0.25f);
		}
		Assert.True(done());
	}

	/// <summary>
	/// The ?. turns a renderer without a sprite into null, which is how a blank digit reads.
	/// </summary>
	static string Sprite(string path) { return Find(path).GetComponent<SpriteRenderer>().sprite?.name; }

	/// <summary>
	/// Joins a clock's four digit sprites, a blank one as empty text: digits null, 1, 1, 5 give
	/// "115".
	/// </summary>
	static string Clock(string panel) { return string.Concat(Enumerable.Range(0, 4).Select(i => Sprite(panel + "/Time_game/Time_game_" + i) ?? "")); }

	/// <summary>
	/// Only the first MonoBehaviour on the hero is tested; if it is not a Character_Controller, the
	/// hero is read as a character_controller_1.
	/// </summary>
	static float Health(string hero) { return Find("Parrent/" + hero).GetComponent<MonoBehaviour>() is Character_Controller c ? c.HitPoint : Find("Parrent/" + hero).GetComponent<character_controller_1>().HitPoint; }

	/// <summary>
	/// The title alone is not enough: the panel must also have reached y 0.
	/// </summary>
	static bool Completed() { return Sprite("Panel_GameOver/title") == "complete" && Find("Panel_GameOver").transform.position.y == 0; }

	[Fact]
	public void TutorialTeachesTheButtonsAndThenLoadsTheGame()
	{
		Start("Tutorial");
		Wait(2f);
		Engine.Tap(null);
		Wait(1.2f);
		Engine.Tap(null);
		Wait(0.5f);
		for (int i = 0; i < 3; i++) { Tap("3"); Wait(0.5f); }
		// After three presses, a fourth press of 3 must be refused at this step.
		Assert.False(TryTap("3"));
		Wait(0.5f);
		Tap("1");
		Wait(2.5f);
		for (int i = 0; i < 4; i++) { Tap("3"); Wait(0.5f); }
		Wait(0.5f);
		Tap("4");
		Wait(3.5f);
		for (int i = 0; i < 4; i++) { Tap("3"); Wait(2.2f); }
		Assert.Equal("4", Sprite("countDie/num_1"));
		Wait(2f);
		// Hold must take the button, and holding it for 12 s finishes the tutorial before the
		// release.
		Assert.True(Engine.Hold(Find("5")));
		Wait(12f);
		Assert.True(TutorialBtnGame.tutoCompleted);
		Engine.Release(Find("5"));
		Wait(2.5f);
		Tap("tap anywhere");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Wait(1.5f);
		Assert.Equal("Game", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void TutorialAttacksHurtOnlyOnceTheHealStepStarts()
	{
		Start("Tutorial");
		Enemy_Controller enemy = Find("enemy_tutorial/enemy_tutorial").GetComponent<Enemy_Controller>();
		Wait(2.5f);
		Find("Character").GetComponent<Character_Controller>().At3();
		Wait(0.5f);
		// Before dame is set, the strike leaves the enemy at 40; after it, the same strike takes
		// the enemy to 0.
		Assert.Equal(40f, enemy.HitPoint);
		TutorialBtnGame.dame = true;
		Find("Character").GetComponent<Character_Controller>().At3();
		Wait(0.5f);
		Assert.Equal(0f, enemy.HitPoint);
	}

	[Fact]
	public void TutorialParryCountsOnlyAfterTheFirstBlock()
	{
		Start("Tutorial");
		Wait(2f);
		var hero = Find("Character").GetComponent<Character_Controller>();
		hero.phandon();
		Find("enemy_tutorial/enemy_tutorial").GetComponent<Enemy_Controller>().Ins_skill();
		Wait(1.5f);
		Assert.False(TutorialBtnGame.tutoCompleted);
		// The first block of a skill must leave the parry count at 0 and the tutorial unfinished.
		Assert.Equal(0, Character_Controller.count_phandon);
	}

	[Fact]
	public void YosukeClearsALevelAndTheBossToTheResultPanel()
	{
		StartLevel("Game", 1);
		// The boss health bar showing marks the end of the wave, by which time five kills are
		// expected.
		Fight(() => Find("HitPoint_slider_boss/mana").activeSelf);
		Assert.Equal(5, Find("Count_Kill").GetComponent<Count_kill_enemys>().count);
		Assert.True(PlayerPrefs.GetInt("Coin") > 0);
		Assert.Equal("boss_1", Engine.Locate("boss_1")?.name);
		Fight(Completed);
		// Clearing level 1 must raise the saved level to 2, and exactly one active rank sprite may
		// show.
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Single(Find("Panel_GameOver/rank").GetComponentsInChildren<SpriteRenderer>(false));
		Assert.Equal("5", Sprite("Panel_GameOver/kill/kill_0"));
		string coins = PlayerPrefs.GetInt("Coin").ToString();
		// In xUnit's StartsWith the expected prefix comes first, so the coin total must begin with
		// the first comma-separated field of save_file.txt.
		Assert.StartsWith(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save_file.txt")).Split(',')[0], coins);
		Assert.True(Find("Panel_GameOver/best").activeSelf);
		string clock = Clock("Panel_GameOver");
		// The same clock text two seconds later means the level timer stopped with the result.
		Wait(2f);
		Assert.Equal(clock, Clock("Panel_GameOver"));
		Assert.True(Find("btn_next").activeSelf);
		NoErrors();
	}

	[Fact]
	public void DeathShowsGameOverAndTheResultButtonsLeaveOrReplay()
	{
		StartLevel("Game", 1);
		// Without any tap, the hero's health is below 100 after 15 s, and by 60 s the game-over
		// title shows.
		Wait(15f);
		Assert.True(Health("Character") < 100);
		Assert.True(Find("hitpoint/mana2").transform.localScale.x < 1);
		Wait(45f);
		Assert.Equal("gameover", Sprite("Panel_GameOver/title"));
		string clock = Clock("Panel_GameOver");
		Wait(2f);
		Assert.Equal(clock, Clock("Panel_GameOver"));
		Tap("btn_rePlay");
		Wait(0.6f);
		Assert.Equal("Game", Application.loadedLevelName);
		// The comparison is made on text so that a failure reads "shown": the replayed level must
		// not open on the old game-over title.
		Assert.Equal("", Sprite("Panel_GameOver/title") == "gameover" ? "shown" : "");
		Wait(60f);
		Tap("btn_ok");
		// btn_ok must log a line starting with "Ad: " before select_nv loads.
		Assert.Contains(Engine.log, line => line.StartsWith("Ad: "));
		Wait(0.6f);
		Assert.Equal("select_nv", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void YamadaClearsALevelWithHisOwnMovesAndSaves()
	{
		StartLevel("Game_yamada", 3, () => File.WriteAllText(Path.Combine(Application.persistentDataPath, "sword_save.txt"), "6,1,6,"));
		Wait(5f);
		for (int i = 0; i < 3; i++) { Tap("3"); Wait(1f); }
		Wait(1f);
		// A fresh enemy of the third level (33) in the front slot falls to one strike of 1 with
		// sword 6: 15, plus the sword's cir 10 and Dame 25 that the attack adds as it starts.
		Game_Manager game = Find("GameManager").GetComponent<Game_Manager>();
		// Waits up to 6 s, in 0.1 s steps, for an enemy to stand in slot 0 at x 0.
		for (float t = 0; t < 6 && (game.ins[0] == null || game.ins[0].transform.position.x != 0); t += 0.1f) Wait(0.1f);
		Enemy_Controller front = game.ins[0].transform.FindChild(game.ins[0].name).GetComponent<Enemy_Controller>();
		Assert.Equal(33, front.HitPoint);
		// Shots are counted as 1(Clone) children of objParrent: no new one may appear within 0.3 s
		// of the tap, but one must be there 1 s later.
		int shots = Find("objParrent").transform.Cast<Transform>().Count(t => t.name == "1(Clone)");
		Tap("1");
		Wait(0.3f);
		Assert.Equal(shots, Find("objParrent").transform.Cast<Transform>().Count(t => t.name == "1(Clone)"));
		Wait(1f);
		Assert.Contains(Find("objParrent").transform.Cast<Transform>(), t => t.name == "1(Clone)");
		Assert.True(front.HitPoint < 1);
		Fight(Completed);
		// Yamada's coins go to Coin_1 and leave Coin at 0, and clearing level 3 saves level_yamada
		// as 4.
		Assert.True(PlayerPrefs.GetInt("Coin_1") > 0);
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(4, PlayerPrefs.GetInt("level_yamada"));
		NoErrors();
	}

	[Fact]
	public void OptionPausesAndItsButtonsResumeShopResignAndReplay()
	{
		StartLevel("GameStart", 1);
		Tap("Act_1");
		Wait(6f);
		Tap("Option");
		// Enemies are counted as lines of Engine.Screen holding "/hp  "; while paused, that count,
		// the hero's health and the absence of skill_enemy must all hold for 6 s.
		int enemies = Engine.Screen().Count(l => l.Contains("/hp  "));
		float health = Health("Character");
		Wait(6f);
		Assert.Equal(enemies, Engine.Screen().Count(l => l.Contains("/hp  ")));
		Assert.Equal(health, Health("Character"));
		Assert.DoesNotContain(Find("objParrent").transform.Cast<Transform>(), t => t.name == "skill_enemy");
		Tap("btn_weapons");
		Wait(1f);
		Assert.True(Shows("panel_buy"));
		Tap("btn_back");
		Wait(1f);
		Assert.True(Shows("panel_option"));
		Tap("btn_resign");
		Wait(1f);
		Tap("btn_no_r");
		Wait(1f);
		Assert.True(Shows("panel_option"));
		Tap("btn_resume");
		Wait(8f);
		// After resuming, more enemies must appear within 8 s.
		Assert.True(Engine.Screen().Count(l => l.Contains("/hp  ")) > enemies);
		Engine.Key(KeyCode.Escape);
		Wait(1f);
		Assert.True(Shows("panel_resign"));
		Tap("btn_yes_r");
		Wait(3f);
		Assert.Equal("gameover", Sprite("Panel_GameOver/title"));
		NoErrors();
		StartLevel("Game", 1);
		Tap("Option");
		Wait(1f);
		Tap("btn_replay");
		Assert.Equal(2, Engine.log.Count(line => line == "[scene Game]"));
		// An enemy struck down just before the pause still dies once the game resumes.
		Wait(6f);
		Game_Manager game = Find("GameManager").GetComponent<Game_Manager>();
		Enemy_Controller front = game.ins[0].transform.FindChild(game.ins[0].name).GetComponent<Enemy_Controller>();
		for (float t = 0; t < 10 && front.HitPoint >= 1; t += 0.3f) { TryTap("3"); Wait(0.25f); }
		Tap("Option");
		Wait(1f);
		Tap("btn_resume");
		Wait(3f);
		// A destroyed object compares equal to null, so this checks that the enemy struck before
		// the pause was destroyed after the resume and counted once.
		Assert.True(front == null);
		Assert.Equal(1, Game_Manager.count_die);
	}

	[Fact]
	public void BonusRoundAfterALevelThenTheNextWave()
	{
		StartLevel("Game", 1);
		Fight(Completed);
		Wait(3f);
		Tap("btn_next");
		Assert.True(Find("bonus").activeSelf);
		Wait(6f);
		// Taps both sides every 0.5 s, for at most 40 rounds (20 s), until btn_next1 shows.
		for (int i = 0; i < 40 && !Find("btn_next1").activeSelf; i++) {
			foreach (string side in new[] { "phai", "trai" }) TryTap(side);
			Wait(0.5f);
		}
		Assert.True(Find("btn_next1").activeSelf);
		Assert.Equal("bonus", Sprite("Panel_bonus/title"));
		Assert.NotNull(Sprite("Panel_bonus/Time_game/Time_game_2"));
		// Like the level clock, the bonus clock must stand still once its panel shows.
		string clock = Clock("Panel_bonus");
		Wait(3f);
		Assert.Equal(clock, Clock("Panel_bonus"));
		Tap("btn_next1");
		// btn_next1 moves on to level 2 at once and brings back the level's background.
		Assert.Equal(2, Choose_act.levelStart);
		Assert.False(Find("bonus").activeSelf);
		Assert.True(Find("bg_effect").activeSelf);
		Wait(9f);
		Assert.True(Engine.Screen().Any(l => l.Contains("/hp  ")));
		NoErrors();
	}

	[Fact]
	public void BonusKillsAndCoinsAreCountedApart()
	{
		StartLevel("Game", 1);
		Button_inGame.kt_bonus = true;
		Game_m memory = Find("Memory_game").GetComponent<Game_m>();
		// The first enemy prefab of GameManager is copied in, and its Enemy_Controller sits on the
		// copy's first child.
		GameObject enemy = (GameObject)UnityEngine.Object.Instantiate(Find("GameManager").GetComponent<Game_Manager>().enemy[0], new Vector3(0, -1.8f, 0), Quaternion.identity);
		Wait(0.5f);
		enemy.transform.GetChild(0).GetComponent<Enemy_Controller>().die();
		// With kt_bonus set, the kill goes to the bonus counters (1 kill, 10 coins) and none goes
		// to the level's.
		Assert.Equal(1, memory.count_kill_level_bonus);
		Assert.Equal(10, memory.count_coin_level_bonus);
		Assert.Equal(0, memory.count_kill_level);
		Button_inGame.kt_bonus = false;
	}

	[Fact]
	public void AfterTheFifthLevelTheBonusReturnsToCharacterSelect()
	{
		StartLevel("Game", 1);
		Fight(Completed);
		Wait(3f);
		Tap("btn_next");
		// levelChuyen is set by hand as a fifth level sets it (RuleTests expects it only when
		// level % 5 == 0).
		Game_Manager.levelChuyen = true;
		Wait(1f);
		Find("bonus/Character").GetComponent<character_bonus>().Die_charac1();
		Wait(2f);
		Tap("btn_next1");
		Wait(0.6f);
		Assert.Equal("select_nv", Application.loadedLevelName);
	}

	[Fact]
	public void FifthLevelLeadsToTheEndingAndItsPagesAndButtons()
	{
		StartLevel("Game", 5);
		Fight(Completed);
		Wait(3f);
		// After level 5 there is no next level: btn_next stays hidden and btn_next2 leads to the
		// ending.
		Assert.False(Find("btn_next").activeSelf);
		Tap("btn_next2");
		Wait(2.5f);
		Assert.Equal("Ending_yosuke", Application.loadedLevelName);
		Tap("box");
		Assert.True(Find("Ending/1").activeSelf);
		// A page stays a while: a second tap at once is refused, and 3.1 s later a tap shows page
		// 2.
		Assert.False(TryTap("box"));
		Wait(3.1f);
		Tap("box");
		Assert.True(Find("Ending/2").activeSelf);
		Assert.False(Find("Ending/1").activeSelf);
		Tap("yamada");
		Assert.Equal("GameStart_yamada", Application.loadedLevelName);
		Start("Ending_yamada");
		Tap("mainmenu");
		Assert.Equal("main", Application.loadedLevelName);
		// GameObject.Find sees only active objects, so LaVang must not be active in main.
		Assert.Null(GameObject.Find("LaVang"));
		NoErrors();
	}
}
