// Builders of the menu scenes: main, select_nv, and GameStart / GameStart_yamada (one builder).
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Two scene names share each of StageSelect, Level and Ending. Level and Ending read
	/// Application.loadedLevelName to tell theirs apart, while StageSelect builds the same scene
	/// for both names.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["main"] = MainMenu;
		Engine.scenes["select_nv"] = SelectHero;
		Engine.scenes["GameStart"] = StageSelect;
		Engine.scenes["GameStart_yamada"] = StageSelect;
		Engine.scenes["Tutorial"] = Tutorial;
		Engine.scenes["Game"] = Level;
		Engine.scenes["Game_yamada"] = Level;
		Engine.scenes["Ending_yosuke"] = Ending;
		Engine.scenes["Ending_yamada"] = Ending;
	}

	// The music object that the first scene makes and keeps, when an earlier scene hasn't.
	static void Bgm()
	{
		// The lookup is by name, so entering another menu scene doesn't start a second music
		// object when BGM already exists.
		if (GameObject.Find("BGM") != null) return;
		GameObject bgm = Obj("BGM");
		Add<BgmAoControl>(bgm).bgMusic = Clips("bgm", 6, 60f);
		AudioSource source = Audio(bgm);
		// The track that plays first is the last of the six clips, bgm5.
		source.clip = bgm.GetComponent<BgmAoControl>().bgMusic[5];
		source.Play();
		// This script goes on last, after the clip is already playing.
		Add<Dont_destroy_obj>(bgm);
	}

	// A menu button; the music and sound toggles get their is_on / is_off marks.
	static btn_musicandsound_act Toggle(string name, GameObject parent, float x, int typeMenu)
	{
		// Every button from this helper sits on the row y = 0 of its parent.
		GameObject button = Button(name, parent, x, 0);
		var toggle = Add<btn_musicandsound_act>(button);
		if (name == "btn_music" || name == "btn_sound") {
			toggle.is_on = Sprite("is_on", button);
			// is_off starts hidden, so a fresh toggle shows is_on.
			toggle.is_off = Hidden(Sprite("is_off", button));
		}
		// MainMenu passes 0 for music and sound and 1 for resume. StageSelect passes 1 for every
		// toggle.
		toggle.type_menu = typeMenu;
		return toggle;
	}

	// The back key's script with the quit panel, and the resign and cover panels unless the scene has them.
	static previousScene Back(GameObject menu, GameObject panelResign = null, GameObject panelMo = null)
	{
		var back = Add<previousScene>(menu);
		back.panelQuit = Sprite("panel_quit", menu);
		// The null-coalescing operator keeps a panel the caller passes in and builds a new one
		// only for null.
		back.panelResign = panelResign ?? Sprite("panel_resign", menu);
		back.panelMo = panelMo ?? Sprite("panel_mo", menu);
		return back;
	}

	static void MainMenu()
	{
		Bgm();
		GameObject menu = Obj("menu");
		previousScene back = Back(menu);
		foreach (string name in new[] { "btn_yes", "btn_no" }) {
			// The yes and no buttons sit at x = -1 and 1 on the quit panel.
			Add<Btn_QuitGame>(Button(name, back.panelQuit, name == "btn_yes" ? -1 : 1, 0));
		}
		GameObject play = Button("btn_play_main", menu, 0, -1);
		Audio(play, "click", 0.2f);
		Add<Button_inGame>(play);
		// The rotating cir sprite sits at the same spot as the play button.
		GameObject cir = Sprite("cir", menu, 0, -1);
		Add<Rotate_update>(cir);
		Add<Btn_PlayGame>(Button("btn_playgame", menu, 0, -2.5f));
		// This one option panel serves as the resume toggle's buy panel and option panel, and also
		// as the Btn_Shop's Shop.
		GameObject option = Sprite("panel_option", menu);
		Toggle("btn_music", option, -1, 0);
		Toggle("btn_sound", option, 1, 0);
		btn_musicandsound_act resume = Toggle("btn_resume", option, 0, 1);
		resume.panel_buy = option;
		resume.panel_option = option;
		resume.panelMo = back.panelMo;
		resume.btnPlay = play;
		resume.cir = cir;
		back.btnPlay = play;
		back.btnResume = resume.gameObject;
		var shop = Add<Btn_Shop>(Button("btn_option", menu, 4, 3));
		shop.Shop = option;
		shop.panel_mo = back.panelMo;
		shop.btnPlay = play;
		shop.Quay = cir;
	}

	static void SelectHero()
	{
		GameObject heroes = Obj("heroes");
		foreach (string name in new[] { "yosuke", "yamada" }) {
			GameObject hero = Button(name, heroes, name == "yosuke" ? -3 : 3, 0);
			Audio(hero, "click", 0.2f);
			Add<Button_inGame>(hero);
		}
		// Yamada's own collider is turned off, and a khoa button is placed on the same spot, at x
		// = 3 and y = 0.
		heroes.transform.FindChild("yamada").GetComponent<Collider2D>().enabled = false;
		GameObject lockYamada = Button("khoa", heroes, 3, 0);
		Sprite("MOMO", lockYamada);
		Hidden(Sprite("Canvas", lockYamada));
		Add<khoa_yamada>(lockYamada);
	}

	static void StageSelect()
	{
		Bgm();
		GameObject menu = Obj("menu");
		previousScene back = Back(menu);
		GameObject gm = Obj("_gm");
		Add<GoogleAdmob>(gm).adUnitId = "fullscreen";
		GameObject coin = Sprite("Coin", null, -6, 4.5f);
		var coins = Add<Coin_controller>(coin);
		coins.Num = Places(coin, 5);
		coins.images = Digits();

		GameObject panelAct = Sprite("panel_act");
		GameObject option = Button("btn_option", null, 8, 4.5f);
		GameObject loading = Hidden(Sprite("loading1"));
		var load = Add<LoadSceneTest>(loading);
		load.loadSlider = Sprite("slider", loading);
		load.icon = Sprite("icon", loading);
		GameObject acts = Obj("acts", panelAct);
		var markers = new GameObject[5];
		var effects = new GameObject[5];
		// Acts 1 to 5 sit at x = -6 + 2.5·i, giving -3.5, -1, 1.5, 4 and 6.5.
		for (int i = 1; i <= 5; i++) {
			GameObject actButton = Sprite("Act_" + i, acts, -6 + 2.5f * i, 0);
			actButton.AddComponent<CircleCollider2D>();
			Audio(actButton, "choose", 0.3f);
			var act = Add<Choose_act>(actButton);
			act.value = i;
			// Both values are the act number, so acts map the same way for either hero.
			act.value_yamada = i;
			act.eff = Hidden(Sprite("lock", actButton));
			markers[i - 1] = Hidden(Sprite("xoay", actButton));
			effects[i - 1] = Hidden(Sprite("eff_act", actButton));
			// The same array reference goes to every act while the loop is still filling it, so
			// each act ends up seeing all five effects.
			act.effArray = effects;
			act.loading = loading;
			act.loadSlider = load.loadSlider;
			act._gm = gm;
		}

		GameObject diff = Sprite("panel_deffi");
		GameObject icon = Obj("icon", panelAct, 0, 3);
		string[] tiers = { "normal_act", "Nightmare_act", "hell_act" };
		// The tiers sit at x = -3, 0 and 3. Each also gets a hidden copy of its name under the
		// shared icon object.
		for (int i = 0; i < tiers.Length; i++) {
			var tier = Add<Choose_level>(Button(tiers[i], diff, -3 + 3 * i, 0));
			tier.act = acts.transform;
			tier.icon = icon.transform;
			tier.diff = diff;
			tier.panel_act = panelAct;
			tier.btn_option = option;
			// All tiers share the five rotating markers gathered above.
			tier.xoay = markers;
			tier.bongMo = Hidden(Sprite("bongMo", tier.gameObject));
			Hidden(Sprite(tiers[i], icon));
		}
		var changeAct = Add<Btn_act>(Button("btn_change_act", panelAct, -7, 3));
		changeAct.panel_deffi = diff;
		changeAct.panel_act = panelAct;
		changeAct.btn_option = option;
		var backToHeroes = Add<Btn_act>(Button("btn_back_select", panelAct, -7, -3));
		// The back button is given only the difficulty panel.
		backToHeroes.panel_deffi = diff;

		GameObject panelOption = Sprite("panel_option");
		// The shop gets no sword targets, since this scene has no hero.
		GameObject shop = Shop(coin, null, null);
		// The weapons and resume toggles both sit at x = 0. All four toggles share the same shop,
		// panels and Btn_Left.
		foreach (btn_musicandsound_act toggle in new[] { Toggle("btn_music", panelOption, -1, 1), Toggle("btn_sound", panelOption, 1, 1), Toggle("btn_weapons", panelOption, 0, 1), Toggle("btn_resume", panelOption, 0, 1) }) {
			toggle.panel_buy = shop;
			toggle.panel_option = panelOption;
			toggle.panel_act = panelAct;
			toggle.panelMo = back.panelMo;
			toggle.btn_l = shop.transform.FindChild("Btn_Left").gameObject;
		}
		// The shop's back button knows only the shop and option panels.
		var backFromShop = Add<btn_shop_ingame>(Button("btn_back", shop, 6, -3));
		backFromShop.panel_shop = shop;
		backFromShop.panel_option = panelOption;
		var openOption = Add<Btn_Shop>(option);
		openOption.Shop = panelOption;
		openOption.panel_act = panelAct;
		openOption.panel_mo = back.panelMo;
	}

	// The weapon shop: the swords of Kho_do, one a page, with their buy, equip and price cover, the
	// page buttons and the question panel of a purchase. The swords shown in a level are passed in.
	static GameObject Shop(GameObject coin, GameObject sword1, GameObject sword2)
	{
		GameObject shop = Sprite("panel_buy");
		GameObject question = Sprite("panel_question");
		GameObject pictures = Obj("sword", question);
		GameObject store = Obj("kho_do", shop);
		var kho = Add<Kho_do>(store);
		for (int i = 0; i < kho.luu.Length; i++) kho.luu[i] = "";
		// The price table sets the number of swords: six prices give swords "1" to "6".
		int[] prices = { 0, 100, 300, 600, 1000, 2000 };
		kho.swords = new GameObject[prices.Length];
		for (int i = 0; i < prices.Length; i++) {
			string id = (i + 1).ToString();
			GameObject sword = Sprite(id, store, 0, 0, "sword" + id);
			if (i > 0) sword.SetActive(false);
			var properties = Add<Btn_Buy_Properties>(sword);
			properties.value = prices[i];
			// The stats grow with the index. The fourth sword (i = 3) costs 600 and has Dame 15,
			// speed 0.3, cir 6 and defen 3.
			properties.Dame = 5 * i;
			properties.speed = 0.1f * i;
			properties.cir = 2 * i;
			properties.defen = i;
			properties.BtnBuy = Button("Buy", sword, 2, -2);
			// Only the first sword's equip button is named btn_equip_default. Buy and equip share
			// the spot (2, -2).
			properties.BtnQuip = Button(i == 0 ? "btn_equip_default" : "btn_equip", sword, 2, -2);
			properties.BtnApply = Sprite("apply", sword, 2, -1);
			properties.btnMo = Sprite("mo", sword, 2, -2);
			// The buy and equip buttons get identical Btn_Buy wiring.
			foreach (GameObject button in new[] { properties.BtnBuy, properties.BtnQuip }) {
				var buy = Add<Btn_Buy>(button);
				buy.panel_question = question;
				buy.panel_parrent = shop;
				buy.kho_do = store;
				buy.sword = pictures.transform;
				buy.apply_sword1 = sword1;
				buy.apply_sword2 = sword2;
			}
			kho.swords[i] = sword;
			// A hidden copy of each sword goes under the question panel's "sword" object, which
			// each buy button holds as buy.sword.
			Hidden(Sprite(id, pictures, 0, 0, "sword" + id));
		}
		foreach (string name in new[] { "btn_yes", "btn_no" }) {
			var answer = Add<Btn_Buy>(Button(name, question, name == "btn_yes" ? -1 : 1, -2));
			answer.panel_question = question;
			answer.panel_parrent = shop;
			answer.kho_do = store;
			// coin and coin1 are the same object.
			answer.coin = coin;
			answer.coin1 = coin;
		}
		GameObject left = Button("Btn_Left", shop, -6, 0);
		GameObject right = Button("Btn_Right", shop, 6, 0);
		// Each page button holds both page buttons and the store's transform, whose children are
		// the sword pages.
		foreach (GameObject page in new[] { left, right }) {
			var move = Add<Btn_move_icon>(page);
			move.SelectParrent = store.transform;
			move.Btn_l = left;
			move.Btn_r = right;
		}
		return shop;
	}
}
