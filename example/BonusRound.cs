// The bonus round of a level: four side managers send enemies at the bonus hero, who strikes with the
// arrow buttons; a touch on the hero ends the round.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Builds the whole bonus round under one root and returns it inactive. Level later hands the
	/// root to every result button as b.bonus, and the hero script gets the level's shared panels,
	/// bars and background objects.
	/// </summary>
	static GameObject Bonus(bool yamada, GameObject objParrent, GameObject panelMo, GameObject panelBonus, GameObject memory,
		GameObject effBg2, GameObject hitpoint, GameObject backgroud, GameObject coinPos, GameObject sound)
	{
		GameObject bonus = Obj("bonus");
		// The sprite starts at zero scale, so it exists in the round without being visible.
		Sprite("muiten", bonus, 0, 2).transform.localScale = new Vector3(0, 0, 0);
		string[] names = { "ninja", "samurai", "ronin", "archer", "monk" };
		var enemies = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// Bonus enemies get 15 hit points, where Level's regular enemies get 30.
			enemies[i] = Enemy(names[i], 15, false, sound);
			// The fighting child (child 0) has start_attack raised from Enemy's default of 2 to 4.
			enemies[i].transform.GetChild(0).GetComponent<Enemy_Controller>().start_attack = 4f;
		}
		foreach (string side in new[] { "GameManager_bonus", "GameManager_bonus_trai", "GameManager_bonus_tren", "GameManager_bonus_duoi" }) {
			var manager = Add<manager_bonus>(Obj(side, bonus));
			// All four managers share this one array, so every side sends the same five prefabs.
			manager.enemy = enemies;
			manager.total_enemy = 10;
			manager.Ins_Coin = Effect("coin_fly");
			manager.Coin_Pos = coinPos;
		}

		GameObject hero = Hero(bonus, yamada);
		GameObject arrows = Obj("arrows", bonus, 0, -4);
		string[] sides = { "phai", "trai", "tren", "duoi" };
		for (int i = 0; i < sides.Length; i++) {
			// The four buttons sit at x = -3, -1, 1 and 3 along the row at y = -4.
			GameObject arrow = Button(sides[i], arrows, -3 + 2 * i, 0);
			Audio(arrow);
			var strike = Add<button_in_bonus>(arrow);
			strike.objParrent = objParrent;
			strike.dam_kiem = Clips("dam_kiem", 2);
			// The prefab name is the hero's prefix plus the side, for example skill_thuong_phai
			// for Yamada or yosuke_phai otherwise. Every one deals 20.
			strike.skill_thuong = Attack((yamada ? "skill_thuong_" : "yosuke_") + sides[i], 20);
		}

		// The cast gives both branches one type. Through dynamic, the assignments below reach
		// whichever script was added, and a missing field fails only at run time.
		dynamic c = yamada ? (MonoBehaviour)Add<yamada_bonus>(hero) : Add<character_bonus>(hero);
		c.objParrent = objParrent;
		c._slider = Sprite("bonus_bar", bonus, -7, 4);
		c.slider_mo = c._slider;
		c.slider_bg = Sprite("bonus_bar_bg", bonus, -7, 4);
		c.Icon = Sprite("bonus_icon", bonus, -4, 4);
		c.character_die = Clips("die", 2);
		c.eff_bg2 = effBg2;
		c.Panel_gameOver = panelBonus;
		c.button = arrows.transform;
		c.memory = memory;
		c.panel_mo = panelMo;
		c.hitpoint = hitpoint;
		c.backgroud = backgroud;
		c.parent = bonus;
		c.HitPoint = 100f;
		bonus.SetActive(false);
		return bonus;
	}
}
