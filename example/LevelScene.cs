// Builder of the levels, Game (Yosuke) and Game_yamada (Yamada): the hero, the enemy waves and
// bosses, the attack buttons, the result panels, the options and shop, and the bonus round.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	// The hero's animator: the states that the scripts play, with the events that call them back.
	static Animator HeroAnimator(GameObject hero, bool yamada)
	{
		// In each AddState call, the third argument names the state that follows. Most entries
		// pass the looping idle state. The defend, counter and die states pass null. The trailing
		// pairs are (time, event).
		var a = Add<Animator>(hero);
		// Both branches build the same roles under different state names and mostly share event
		// names. Yamada's branch has no At1, At3 or At4 events and fires At2 only from phan_don.
		if (!yamada) {
			a.AddState("Character_Animation", 1f, "Character_Animation", (0f, "Undefender"));
			a.AddState("Attack1_Animation", 0.5f, "Character_Animation", (0.2f, "At1"));
			a.AddState("Attack2_Animation", 0.6f, "Character_Animation", (0.2f, "At2"));
			a.AddState("Attack3_Animation", 0.4f, "Character_Animation", (0.15f, "At3"));
			a.AddState("Attack4_Animation", 0.6f, "Character_Animation", (0.3f, "At4"));
			// set_defen fires at 0.05 s, and Defender fires at 0.3 s, the state's full length, so
			// the second event comes at its end.
			a.AddState("Defender_Animation", 0.3f, null, (0.05f, "set_defen"), (0.3f, "Defender"));
			a.AddState("do_don1_Animation", 0.3f, null, (0.3f, "phandon"));
			a.AddState("Hit_Animation", 0.3f, "Character_Animation", (0f, "attt"));
			a.AddState("Die_Animation", 1f);
			a.AddState("Jump_Animation", 0.8f, "Character_Animation");
			foreach (string side in new[] { "Attack3_1", "Attack3_2", "Attack3_tren", "Attack3_duoi" }) a.AddState(side, 0.3f, "Character_Animation");
			// Die_charac1 fires at 0.5 s, the end of this state. Yamada's branch uses the same
			// timing in die_bonus.
			a.AddState("Die_Animation1", 0.5f, null, (0.5f, "Die_charac1"));
		} else {
			a.AddState("waiting", 1f, "waiting", (0f, "Undefender"));
			a.AddState("skill_dap", 1.3f, "waiting");
			a.AddState("skill_thuong", 0.4f, "waiting");
			a.AddState("skill_lonnguoc", 1.3f, "waiting");
			a.AddState("do_don", 0.3f, null, (0.05f, "set_defen"), (0.3f, "Defender"));
			a.AddState("do_don_3", 0.3f, null, (0.3f, "phandon"));
			a.AddState("phan_don", 0.6f, "waiting", (0.2f, "At2"));
			a.AddState("dinh_don", 0.3f, "waiting", (0f, "attt"));
			a.AddState("Die", 1f);
			a.AddState("run", 0.8f, "waiting");
			foreach (string side in new[] { "skill_thuong_1", "skill_thuong_2", "skill_thuong_tren", "skill_thuong_duoi" }) a.AddState(side, 0.3f, "waiting");
			a.AddState("die_bonus", 0.5f, null, (0.5f, "Die_charac1"));
		}
		return a;
	}

	// A hero's attack: it flies right and hurts the enemies it touches.
	static GameObject Attack(string name, float dame, string tag = "Attack")
	{
		// Prefab makes a template through Engine.Prefab, so each attack is built once here and
		// passed to scripts as a field.
		GameObject attack = Prefab(name);
		attack.tag = tag;
		// The sprite name prefixes "attack", so Attack("1", 15) draws sprite "attack1".
		attack.AddComponent<SpriteRenderer>().sprite = new Sprite("attack" + name);
		// The box is tall and thin, 1 wide by 4 high.
		attack.AddComponent<BoxCollider2D>().size = new Vector2(1, 4);
		Add<Rigidbody2D>(attack).isKinematic = true;
		var controller = Add<Attack_Controller>(attack);
		// dame is the only per-call setting. Speed, the destroy flags and the 2 s timer are the
		// same for every attack made here.
		controller.dame = dame;
		controller.speed = 0.4f;
		controller.destroy_this = true;
		controller.autoDes = true;
		controller.timeDes = 2f;
		return attack;
	}

	static GameObject Effect(string name)
	{
		GameObject effect = Prefab(name);
		effect.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return effect;
	}

	// An enemy: a root whose child of the same name fights; a boss uses the shared boss bar.
	static GameObject Enemy(string name, float hitPoint, bool boss, GameObject sound)
	{
		// The root is the prefab. Tag, collider, animator and controller all go on the body child,
		// which shares the root's name.
		GameObject root = Prefab(name);
		GameObject body = Sprite(name, root);
		body.tag = "Enemys";
		var box = body.AddComponent<BoxCollider2D>();
		box.size = new Vector2(1.5f, 3f);
		// The collider starts disabled, and nothing in this builder turns it on.
		box.enabled = false;
		Add<Rigidbody2D>(body).isKinematic = true;
		Audio(body, "enemy_die", 0.5f);
		var a = Add<Animator>(body);
		a.AddState("idle", 1f, "idle");
		a.AddState("Attack", 0.6f, "idle", (0.3f, "Ins_skill"));
		a.AddState("boss_them_Animation", 0.8f, "idle", (0.4f, "Ins_skill"));
		// The death event is boss_die for bosses and die for the rest, fired at the end of the 0.5
		// s state.
		a.AddState("Die", 0.5f, null, (0.5f, boss ? "boss_die" : "die"));
		a.AddState("Dung", 1f);
		var enemy = Add<Enemy_Controller>(body);
		enemy.HitPoint = hitPoint;
		enemy.Speed_Attack = 5f;
		enemy.start_attack = 2f;
		// The boss flag drives four values together: coin 50 or 10, score 100 or 10, and type 1 or
		// 0.
		enemy.Coin = boss ? 50 : 10;
		enemy.score = boss ? 100 : 10;
		enemy.type_enemy = boss ? 1 : 0;
		enemy.isBoss = boss;
		// Every enemy gets its own attack prefab, built by a fresh EnemySkill call.
		enemy.Skill = EnemySkill(boss, sound);
		enemy.Skill_parrent = Obj("skill_pos", body, -1, 1);
		// Bosses get no bar of their own from this builder.
		if (!boss) {
			enemy._Slider = Sprite("hp_bg", body, 0, 1.8f);
			enemy.Slider = Sprite("hp", body, 0, 1.8f);
		}
		// Only boss_5 carries an extra hidden sprite.
		if (name == "boss_5") Hidden(Sprite("skill_boss", body));
		return root;
	}

	// The enemy's attack: it flies to the hero and hurts it on touch.
	static GameObject EnemySkill(bool boss, GameObject sound)
	{
		GameObject skill = Prefab(boss ? "skill_boss_attack" : "skill_enemy");
		skill.tag = "Enemy_Attack";
		skill.AddComponent<SpriteRenderer>().sprite = new Sprite(skill.name);
		skill.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		Add<Rigidbody2D>(skill).isKinematic = true;
		Audio(skill);
		var control = Add<Skill_Enemy_control>(skill);
		// A boss attack deals 10 and a regular one deals 6. Both move at speed 1.
		control.dame = boss ? 10 : 6;
		control.speed = 1f;
		control.attack = Clip("enemy_attack", 0.5f);
		// cc is the one sound prefab that Level makes and passes down.
		control.cc = sound;
		control.isBoss = boss;
		return skill;
	}

	static GameObject Counter(string name, GameObject parent, float x, float y)
	{
		GameObject counter = Obj(name, parent, x, y);
		var show = Add<Set_number_show>(counter);
		// Places lays out four empty slots 0.3 apart (x = 0, 0.3, 0.6, 0.9), and the ten digit
		// sprites fill them.
		show.Num = Places(counter, 4);
		show.images = Digits();
		return counter;
	}

	static Time_game Clock(GameObject panel, bool bonus)
	{
		GameObject clock = Obj("Time_game", panel, 0, 2);
		// The assignment compiles only because Time_bonus derives from Time_game, so both clocks
		// share the same fields below.
		Time_game time = bonus ? Add<Time_bonus>(clock) : Add<Time_game>(clock);
		GameObject[] places = Places(clock, 4);
		// The slots map in order, so num1 is the leftmost place at x = 0.
		time.num1 = places[0];
		time.num2 = places[1];
		time.num3 = places[2];
		time.num4 = places[3];
		time.set_num = Digits();
		return time;
	}

	static Panel_game_show ResultPanel(string name, GameObject parent, GameObject panelMo, GameObject bgSound)
	{
		// The panel is placed at y = 8.97 with zero scale, so it starts invisible.
		GameObject panel = Obj(name, parent, 0, 8.97f);
		panel.transform.localScale = new Vector3(0, 0, 0);
		Audio(panel);
		var show = Add<Panel_game_show>(panel);
		show.panel = Sprite("title", panel, 0, 3);
		show.gameover = new Sprite("gameover");
		show.complete = new Sprite("complete");
		show.bonus = new Sprite("bonus");
		// Level fills the rank sprites under this object, and it does so only for the game-over
		// panel.
		show.rank_parrent = Obj("rank", panel, 3, 1).transform;
		show.panel_mo = panelMo;
		show.bgMusic = bgSound.transform;
		show.audioComplete = Clips("complete", 2, 3f);
		show.audioFail = Clip("fail", 3f);
		return show;
	}

	static Button_inGame ResultButton(string name, GameObject panel, float x, float y, bool shown)
	{
		GameObject button = Button(name, panel, x, y);
		Audio(button, "click", 0.2f);
		// When shown is false, the button exists but is inactive. The component is returned either
		// way so callers can wire it.
		if (!shown) button.SetActive(false);
		return Add<Button_inGame>(button);
	}

	// The hero's script with what a level and the tutorial both give it: attacks, health bar,
	// sounds and effects.
	static dynamic HeroScript(GameObject hero, bool yamada, GameObject objParrent, GameObject panelMo, GameObject hitpoint)
	{
		// This uses the same dynamic pattern as BonusRound. Fields that exist only in the level
		// are set by Level after this call.
		dynamic c = yamada ? (MonoBehaviour)Add<character_controller_1>(hero) : Add<Character_Controller>(hero);
		c.objParrent = objParrent;
		// Damage runs 15, 40, 15 and 30 for attacks 1 to 4.
		c.at1 = Attack("1", 15);
		c.at2 = Attack("2", 40);
		c.at3 = Attack("3", 15);
		c.at4 = Attack("4", 30);
		// The bar sprites all sit at the hitpoint object's origin, and only the icon is offset to
		// x = 3.
		c.slider_bg = Sprite("bg1", hitpoint);
		c._slider = Sprite("mana2", hitpoint);
		c.slider_mo = Sprite("mana_mo", hitpoint);
		c.Icon = Sprite("icon_Character", hitpoint, 3, 0);
		c.audio_at1 = Clip("at1");
		c.audio_at2 = Clip("at2");
		c.audio_at3 = Clip("at3");
		c.audio_at4 = Clip("at4");
		c.dinh_don = Clips("dinh_don", 2);
		c.character_die = Clips("die", 2);
		c.dam_kiem = Clips("dam_kiem", 2);
		c.doDon = Clips("do_don", 2);
		c.do_don_eff = Effect("do_don_eff");
		c.dinhDonEff = Effect("dinh_don_eff");
		c.eff_bg1 = Effect("eff_bg1");
		c.panel_mo = panelMo;
		// The three trail objects get identical animators: one idle state and four 0.3 s strokes
		// that return to it.
		foreach (string name in new[] { "eff_attack1", "eff_attack2", "eff_attack3" }) {
			var trail = Add<Animator>(Obj(name, hero));
			trail.AddState("trail_idle", 1f);
			foreach (string state in new[] { "chem_eff1", "t3_trail", "vet_skill_dap", "vet_lonnguoc" }) trail.AddState(state, 0.3f, "trail_idle");
			// The name checks route each trail to its own field, because a dynamic assignment
			// needs a fixed member name.
			if (name == "eff_attack1") c.eff_attack1 = trail.gameObject;
			if (name == "eff_attack2") c.eff_attack2 = trail.gameObject;
			if (name == "eff_attack3") c.eff_attack3 = trail.gameObject;
		}
		// Hidden returns the object it deactivates, so the inactive object is stored and then
		// given an audio source.
		c.hoiMana = Hidden(Obj("hoiMana", hero));
		Audio(c.hoiMana);
		c.hoimauAudio = Clip("hoi_mau");
		c.HitPoint = 100f;
		c.eff2222 = Effect("eff2222");
		return c;
	}

	// The hero under "Parrent", with the two swords that Default_Sword shows.
	static GameObject Hero(GameObject parrent, bool yamada)
	{
		GameObject hero = Sprite(yamada ? "yamada" : "Character", parrent);
		hero.tag = "Character";
		hero.AddComponent<BoxCollider2D>().size = new Vector2(2f, 3f);
		Add<Rigidbody2D>(hero).isKinematic = true;
		Audio(hero);
		HeroAnimator(hero, yamada);
		// One seven-sprite array is shared by both sword scripts.
		var swords = new Sprite[7];
		for (int i = 0; i < swords.Length; i++) swords[i] = new Sprite("sword" + i);
		Add<Default_Sword>(Sprite("sword", hero, 0.5f, 0)).swords = swords;
		Add<Default_Sword>(Sprite("sword_back", hero, -0.5f, 0)).swords = swords;
		return hero;
	}

	static void Level()
	{
		// Only the exact name Game_yamada builds Yamada. Game, or any other name, builds Yosuke.
		bool yamada = Application.loadedLevelName == "Game_yamada";
		Bgm();
		GameObject coin = Sprite("Coin", null, -6, 4.5f);
		var coins = Add<Coin_controller>(coin);
		coins.Num = Places(coin, 5);
		coins.images = Digits();
		GameObject coinPos = Obj("coin_pos", coin);
		// The shop is built with no sword targets, because the hero doesn't exist yet. The loop
		// after Hero fills them in.
		GameObject shop = Shop(coin, null, null);

		GameObject bgSound = Obj("bg_sound");
		Audio(Obj("wind", bgSound), "wind", 60f);
		GameObject backgroud = Obj("backgroud");
		var backgrounds = new GameObject[5];
		// All five backgrounds start hidden, and Game_Manager receives them as BG.
		for (int i = 0; i < 5; i++) backgrounds[i] = Hidden(Sprite("bg" + i, backgroud));
		GameObject objParrent = Obj("objParrent");
		// This one sound prefab is shared by every enemy attack and by the bonus round's enemies.
		GameObject sound = Prefab("sound");
		Audio(sound);
		GameObject bgNone = Sprite("bg_none");
		GameObject effBg2 = Hidden(Sprite("eff_bg2"));
		GameObject iconSkill = Sprite("icon_skill", null, 7, 4.5f);
		Obj("bg_den");
		Obj("EffTrail");

		GameObject parrent = Obj("Parrent", null, -4.9f, 0.77f);
		GameObject hero = Hero(parrent, yamada);
		// Passing true includes inactive children. Shop hides every sword page but the first, so
		// without it only the first page's buttons would get the swords.
		foreach (Btn_Buy buy in shop.GetComponentsInChildren<Btn_Buy>(true)) {
			// The child names match the two sword sprites that Hero creates.
			buy.apply_sword1 = hero.transform.FindChild("sword").gameObject;
			buy.apply_sword2 = hero.transform.FindChild("sword_back").gameObject;
		}
		GameObject hitpoint = Obj("hitpoint", null, -7, 4.5f);
		GameObject bossBar = Obj("HitPoint_slider_boss", null, 0, 4.5f);
		Hidden(Sprite("mana", bossBar));
		Hidden(Sprite("eff", bossBar));

		GameObject buttons = Obj(yamada ? "Button_game1" : "Button_game", null, 4, -4);
		// The buttons sit at x = 0, 1.5, 3 and 4.5 inside the row. Their values pair by index: "3"
		// gets 0, "1" gets 3, "4" gets 4, "5" gets 0.
		string[] names = { "3", "1", "4", "5" };
		int[] values = { 0, 3, 4, 0 };
		var lights = new GameObject[4];
		GameObject gauge = Obj("gauge", null, 2, -3);
		// The four lights start hidden at x = 0 to 3 under the gauge.
		for (int i = 0; i < lights.Length; i++) lights[i] = Hidden(Sprite("light" + i, gauge, i, 0));
		var all = new GameObject[names.Length];
		GameObject press = Effect("eff_button");
		Add<eff_button>(press);
		for (int i = 0; i < names.Length; i++) {
			all[i] = Button(names[i], buttons, 1.5f * i, 0);
			// A child with the button's own name shows the "lock" sprite.
			Sprite(names[i], all[i], 0, 0, "lock");
			var b = Add<Game_Button>(all[i]);
			b.value = values[i];
			// Every button holds the same arrays of all buttons and lights, not a copy each.
			b.btn = all;
			b.light_s = lights;
			b.Character = hero;
			b.eff = press;
		}

		GameObject count = Sprite("Count_Kill", null, 4, 4.5f);
		var kills = Add<Count_kill_enemys>(count);
		kills.Num = Places(count, 3);
		kills.images = Digits();
		GameObject memory = Obj("Memory_game");
		var best = Add<memory_score>(memory);
		for (int i = 0; i < best.score.Length; i++) best.score[i] = "";
		var gameM = Add<Game_m>(memory);
		GameObject gm = Obj("_gm");
		Add<GoogleAdmob>(gm).adUnitId = "fullscreen";

		GameObject panelRoot = Obj("Panel");
		GameObject panelMo = Sprite("panel_mo", panelRoot);
		// Both result panels come from one builder and share the same cover panel and music
		// object.
		Panel_game_show over = ResultPanel("Panel_GameOver", panelRoot, panelMo, bgSound);
		Panel_game_show bonusPanel = ResultPanel("Panel_bonus", panelRoot, panelMo, bgSound);
		string[] ranks = { "s", "a", "b", "c", "d" };
		foreach (string rank in ranks) Sprite(rank, over.rank_parrent.gameObject, 0, 0, "rank_" + rank);
		// Only the level clock is kept, as time_ingame for the hero. The bonus clock is found
		// later by its name.
		Time_game time = Clock(over.gameObject, false);
		Clock(bonusPanel.gameObject, true);
		gameM.kill = Counter("kill", over.gameObject, -2, 0);
		gameM.coin = Counter("coin", over.gameObject, -2, -1);
		gameM.kill_bonus = Counter("kill_bonus", bonusPanel.gameObject, -2, 0);
		gameM.coin_bonus = Counter("coin_bonus", bonusPanel.gameObject, -2, -1);
		gameM.best_score = Hidden(Sprite("best", over.gameObject, 2, -1));
		gameM.count_ = count;

		// The door sprite depends on the hero. It starts hidden with its collider off.
		GameObject door = Hidden(Sprite(yamada ? "bg_effect1" : "bg_effect"));
		door.AddComponent<BoxCollider2D>().enabled = false;
		var doorAnimator = Add<Animator>(door);
		doorAnimator.AddState("door", 1f);
		// The open and close states fire o_ani and c_ani at their 1 s end.
		doorAnimator.AddState("Open_a_door_Animation", 1f, null, (1f, "o_ani"));
		doorAnimator.AddState("Close_a_door_Animation", 1f, null, (1f, "c_ani"));
		Add<Bg_eff_control>(door).btn = buttons.transform;

		GameObject manager = Obj("GameManager");
		var game = Add<Game_Manager>(manager);
		string[] enemyNames = { "ninja", "samurai", "ronin", "archer", "monk", "ghost" };
		game.enemy = new GameObject[enemyNames.Length];
		// Six regular enemies get 30 hit points each.
		for (int i = 0; i < enemyNames.Length; i++) game.enemy[i] = Enemy(enemyNames[i], 30, false, sound);
		game.boss = new GameObject[5];
		// Five bosses, boss_1 to boss_5, get 120 hit points each.
		for (int i = 0; i < 5; i++) game.boss[i] = Enemy("boss_" + (i + 1), 120, true, sound);
		game.BG = backgrounds;
		game.total_enemy = 5;
		game.Ins_Coin = Effect("coin_fly");
		game.Coin_Pos = coinPos;
		game.character = hero;
		game.bg_none = bgNone;
		game.bg_eff = door;
		game.btn = buttons.transform;
		game.rankParrent = over.rank_parrent;
		gameM.game_mn = manager;

		// The options: pause, resume, shop, resign and replay, and the in-level music and sound.
		GameObject panelMo1 = Sprite("panel_mo1");
		GameObject panelOption = Sprite("panel_option");
		GameObject panelResign = Sprite("panel_resign");
		GameObject option = Button("Option", null, 8, 4.5f);
		// This prefab has no sprite or audio source. It carries the Enemy_Attack tag and deals
		// 10000, and every menu button below receives it.
		GameObject attackFinal = Prefab("attack_final");
		attackFinal.tag = "Enemy_Attack";
		attackFinal.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
		Add<Rigidbody2D>(attackFinal).isKinematic = true;
		var final = Add<Skill_Enemy_control>(attackFinal);
		final.dame = 10000;
		final.speed = 0.5f;
		final.isBoss = true;
		var menuButtons = new System.Collections.Generic.List<btn_shop_ingame> { Add<btn_shop_ingame>(option) };
		// Count is read before each Add, and Option is already in the list. So btn_resume lands at
		// x = -3 + 2·1 = -1, btn_weapons at 1, btn_resign at 3 and btn_replay at 5.
		foreach (string name in new[] { "btn_resume", "btn_weapons", "btn_resign", "btn_replay" }) menuButtons.Add(Add<btn_shop_ingame>(Button(name, panelOption, -3 + 2 * menuButtons.Count, 0)));
		// The yes and no buttons sit at x = -1 and 1 on the resign panel.
		foreach (string name in new[] { "btn_yes_r", "btn_no_r" }) menuButtons.Add(Add<btn_shop_ingame>(Button(name, panelResign, name == "btn_yes_r" ? -1 : 1, -1)));
		// The back button goes inside the shop panel, at (6, -3).
		menuButtons.Add(Add<btn_shop_ingame>(Button("btn_back", shop, 6, -3)));
		foreach (btn_shop_ingame b in menuButtons) {
			b.panel_shop = shop;
			b.game_manager = manager;
			b.button = buttons.transform;
			b.panel_option = panelOption;
			b.attack_final = attackFinal;
			b.panel_resign = panelResign;
			b.panel_mo1 = panelMo1;
			// Btn_Left is the page button that Shop creates under the shop panel.
			b.btn_l = shop.transform.FindChild("Btn_Left").gameObject;
		}
		foreach (string name in new[] { "btn_music", "btn_sound" }) {
			GameObject button = Button(name, panelOption, name == "btn_music" ? -1 : 1, -2);
			var toggle = Add<btn_MusicAndSound_ingame>(button);
			toggle.bg = bgSound.transform;
			toggle.is_on = Sprite("is_on", button);
			toggle.is_off = Hidden(Sprite("is_off", button));
		}
		GameObject menu = Obj("menu");
		// Passing the level's panels makes Back add only panel_quit instead of its own resign and
		// cover panels.
		previousScene back = Back(menu, panelResign, panelMo1);
		back.gm = game;
		// The lookup depends on the name that the loop above gave the resume button.
		back.btnResume = panelOption.transform.FindChild("btn_resume").gameObject;

		// Both panels get the same option and resume objects.
		foreach (Panel_game_show show in new[] { over, bonusPanel }) {
			show.btn_option = option;
			show.btn_resume = back.btnResume;
		}
		// The bonus round must exist before the result buttons are wired, because each one
		// receives it as b.bonus.
		GameObject bonus = Bonus(yamada, objParrent, panelMo, bonusPanel.gameObject, memory, effBg2, hitpoint, backgroud, coinPos, sound);
		// The order matters, since the indices below pick buttons from it. btn_next and btn_next2
		// share the spot (2, -3), and only btn_rePlay starts active.
		var results = new[] {
			ResultButton("btn_ok", over.gameObject, -2, -3, false), ResultButton("btn_rePlay", over.gameObject, 0, -3, true),
			ResultButton("btn_next", over.gameObject, 2, -3, false), ResultButton("btn_next2", over.gameObject, 2, -3, false),
			ResultButton("btn_next1", bonusPanel.gameObject, 2, -3, false)
		};
		// Both panels reference the same button objects. Every button except btn_next1 is parented
		// under the game-over panel.
		over.btn_ok = bonusPanel.btn_ok = results[0].gameObject;
		over.btn_next = bonusPanel.btn_next = results[2].gameObject;
		over.btn_next2 = bonusPanel.btn_next2 = results[3].gameObject;
		over.btn_next1 = bonusPanel.btn_next1 = results[4].gameObject;
		foreach (Button_inGame b in results) {
			b.gm = manager;
			// Only btn_next1 lives on the bonus panel, so it alone gets that panel.
			b.panel = b.name == "btn_next1" ? bonusPanel.gameObject : over.gameObject;
			b.memory = memory;
			b.best_score = gameM.best_score;
			b.panel_mo = panelMo;
			// The bonus panel's clock is named Time_game by Clock, so this finds the Time_bonus
			// object.
			b.time_game = bonusPanel.transform.FindChild("Time_game").gameObject;
			b.rank_par = over.rank_parrent;
			b.btn_option = option;
			b._gm = gm;
			b.bonus = bonus;
			b.Parrent = parrent;
			b.bg_eff = door;
			b.hitpoint = hitpoint;
			b.backgroud = backgroud;
			b.button_game = buttons;
			b.icon_skill = iconSkill;
		}

		// HeroScript sets the fields shared with the tutorial. The lines after it add the ones
		// only a level uses.
		dynamic c = HeroScript(hero, yamada, objParrent, panelMo, hitpoint);
		c.eff_bg2 = effBg2;
		c.Panel_gameOver = over.gameObject;
		c.GameManager = manager;
		c.button = buttons.transform;
		c.bg_eff = door;
		c.time_ingame = time.gameObject;
		c.memory = memory;
		// Only Yamada's script receives the button row as a GameObject.
		if (yamada) c.button_game = buttons;
	}
}
