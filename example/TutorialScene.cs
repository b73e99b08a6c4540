// Builder of the Tutorial scene: the title steps, the four tutorial buttons, the hit and kill
// counters, the tutorial enemy and the hero, and "tap anywhere" with the loading screen.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Its Animator starts in pop, the only state, which has no next state, so it holds there after
	/// sending stopAni to the counter's scripts once 0.3 s have passed.
	/// </summary>
	static Tutorial_countHit HitCounter(string name)
	{
		GameObject counter = Sprite(name, null, 0, 3.5f);
		var count = Add<Tutorial_countHit>(counter);
		count.num = Digits();
		count.num_1 = Sprite("num_1", counter, -0.5f, 0);
		count.num_2 = Sprite("num_2", counter, 0.5f, 0);
		Add<Animator>(counter).AddState("pop", 0.3f, null, (0.3f, "stopAni"));
		return count;
	}

	static void Tutorial()
	{
		Bgm();
		GameObject objParrent = Obj("objParrent");
		GameObject sound = Prefab("sound");
		Audio(sound);
		GameObject panelMo = Sprite("panel_mo");
		GameObject title = Obj("Title");
		string[] titles = { "title1", "title2", "title5", "title51", "hit3", "hit4", "great", "awesome", "toSlow", "titleHoiMau", "7" };
		// All titles sit under Title at 0, 2; any name passed to T must be in this list, since T
		// looks the child up by name.
		foreach (string name in titles) Sprite(name, title, 0, 2);
		title.transform.FindChild("7").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		GameObject T(string name) => title.transform.FindChild(name).gameObject;

		GameObject parrent = Obj("Parrent", null, -4.9f, 0.77f);
		GameObject hero = Hero(parrent, false);
		// c is dynamic, so title51 and great are bound only at run time: a wrong field name fails
		// while the scene is built, not at compile time.
		dynamic c = HeroScript(hero, false, objParrent, panelMo, Obj("hitpoint", null, -7, 4.5f));
		c.title51 = T("title51");
		c.great = T("great");

		GameObject enemy = Enemy("enemy_tutorial", 40, false, sound);
		var body = enemy.transform.FindChild("enemy_tutorial");
		body.GetComponent<Enemy_Controller>().start_attack = 10000;
		body.GetComponent<Animator>().AddState("Attack", 1f, "idle", (0.2f, "batBox"), (0.25f, "GrandSlowAnimation"), (0.3f, "GrandNormanAnimation"),
			(0.35f, "Ins_skill"), (0.9f, "checkCompleted"));
		// ground names itself as its next state, so it restarts every second.
		Add<Animator>(Obj("Gand", enemy)).AddState("ground", 1f, "ground");

		Tutorial_countHit countHit = HitCounter("countHit");
		Tutorial_countHit countDie = HitCounter("countDie");
		countDie.gameObject.SetActive(false);
		var countAni = new GameObject[4];
		// Four hidden count_ani sprites sit under the hit counter, one unit apart at x 0 to 3.
		for (int i = 0; i < 4; i++) countAni[i] = Hidden(Sprite("count_ani" + i, countHit.gameObject, i, -1));
		var lights = new GameObject[4];
		for (int i = 0; i < 4; i++) lights[i] = Hidden(Sprite("sang" + i, null, 2 + i, -3));

		GameObject loading = Hidden(Sprite("loading1"));
		var load = Add<LoadSceneTest>(loading);
		load.loadSlider = Sprite("slider", loading);
		load.icon = Sprite("icon", loading);
		// It is hidden at first; once shown, it blinks in a one-second loop.
		GameObject tapAnywhere = Hidden(Button("tap anywhere", null, 0, 0));
		Add<Animator>(tapAnywhere).AddState("blink", 1f, "blink");
		Add<Tutorial_loading>(tapAnywhere).loading = loading;

		GameObject gm = Obj("TutorialGm");
		var tutorial = Add<_Tutorial>(gm);
		GameObject buttons = Obj("Button_game", null, 4, -4);
		GameObject press = Effect("eff_button");
		Add<eff_button>(press);
		foreach (string name in new[] { "1", "3", "4", "5" }) {
			// x is 1.5 times the first character's distance from '1': 1 at 0, 3 at 3, 4 at 4.5, 5
			// at 6.
			GameObject button = Button(name, buttons, 1.5f * (name[0] - '1'), 0);
			// With its collider off, a button can't take a tap until a script turns the collider
			// back on.
			button.GetComponent<Collider2D>().enabled = false;
			Sprite(name, button, 0, 0, "lock");
			var b = Add<TutorialBtnGame>(button);
			b.Character = hero;
			b.arrow = Hidden(Sprite("arrow", button, 0, 1));
			b.title = Hidden(Sprite("hint", button, 0, 2));
			b.eff = press;
			b.TutorialGm = gm;
			b.tapEnywhere = tapAnywhere;
			b.sang = lights;
			b.hit3 = T("hit3");
			b.hit4 = T("hit4");
			b.title5 = T("title5");
			b.countHit = countHit.gameObject;
			b.great = T("great");
			b.awesome = T("awesome");
			b.count_ani = countAni;
			b.title51 = T("title51");
			b.toSlow = T("toSlow");
			b.countDie = countDie.gameObject;
			b.titleHoiMau = T("titleHoiMau");
			b.btnMo3 = Hidden(Sprite("mo", button));
		}
		GameObject five = buttons.transform.FindChild("5").gameObject;
		foreach (string hint in new[] { "arrow_par", "hold", "tap" }) Hidden(Sprite(hint, five, 0, 1));
		// A second pass is needed because button 5 and its hints exist only after the first loop;
		// true includes hidden buttons, and each button gets its own hidden panel5.
		foreach (TutorialBtnGame b in buttons.GetComponentsInChildren<TutorialBtnGame>(true)) {
			b.btn5 = five;
			b.arrow5 = five.transform.FindChild("arrow_par").gameObject;
			b.hold5 = five.transform.FindChild("hold").gameObject;
			b.panel5 = Hidden(Sprite("panel5", b.gameObject, 0, 3));
		}
		GameObject three = buttons.transform.FindChild("3").gameObject;
		tutorial.btn = buttons.transform;
		tutorial.enemy = enemy;
		tutorial.title1 = T("title1");
		tutorial.title2 = T("title2");
		tutorial.btn3 = three;
		// arrow and tap are button 3's own arrow and hint sprites from the first loop.
		tutorial.arrow = three.GetComponent<TutorialBtnGame>().arrow;
		tutorial.tap = three.GetComponent<TutorialBtnGame>().title;
		tutorial.countDie = countDie.gameObject;
		tutorial.title5 = T("title5");
		tutorial.titleHoiMau = T("titleHoiMau");
		tutorial.character = hero;
		tutorial.btn5 = five;
	}
}
