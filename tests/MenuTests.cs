// The menus, played through the host's builders and loop.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test starts a menu scene and, after its taps, checks the scene loaded, the panels shown and
/// PlayerPrefs.
/// </summary>
public class MenuTests
{
	[Fact]
	public void PlayButtonLoadsCharacterSelectAndKeepsTheMusic()
	{
		Start("main");
		Tap("btn_play_main");
		Wait(0.3f);
		// The load is not immediate: the scene is still main 0.3 s after the tap and is select_nv
		// by 0.6 s.
		Assert.Equal("main", Application.loadedLevelName);
		Wait(0.3f);
		Assert.Equal("select_nv", Application.loadedLevelName);
		Assert.True(GameObject.Find("BGM") != null);
		NoErrors();
	}

	[Fact]
	public void OtherMenuButtonsLoadTheirScenes()
	{
		Start("GameStart");
		Tap("btn_change_act");
		// btn_change_act turns off btn_option's collider at once, before its own panel shows.
		Assert.False(Find("btn_option").GetComponent<Collider2D>().enabled);
		Wait(0.6f);
		Assert.True(Shows("panel_deffi"));
		Tap("btn_back_select");
		// btn_back_select and btn_playgame load their scenes with no wait.
		Assert.Equal("select_nv", Application.loadedLevelName);
		Start("main");
		Tap("btn_playgame");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeAsksToQuitAndNoOrYesAnswers()
	{
		Start("main");
		Engine.Key(KeyCode.Escape);
		Wait(0.6f);
		Assert.True(Shows("panel_quit"));
		// The quit panel hides the main button, which shows again 1.1 s after no.
		Assert.False(Shows("btn_play_main"));
		Tap("btn_no");
		Wait(1.1f);
		Assert.False(Shows("panel_quit"));
		Assert.True(Shows("btn_play_main"));
		Engine.Key(KeyCode.Escape);
		Wait(0.6f);
		Tap("btn_yes");
		// Yes must quit and leave PlayerPrefs.txt in persistentDataPath.
		Assert.True(Engine.quit);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
		NoErrors();
	}

	[Fact]
	public void MusicAndSoundChoiceCarriesToTheNextScene()
	{
		Start("main");
		Tap("btn_option");
		Wait(1f);
		Tap("btn_music");
		Tap("btn_sound");
		// Music off mutes BGM, and sound off sets the static is_sound to 0.
		Assert.Equal(0f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
		Assert.Equal(0, btn_MusicAndSound_ingame.is_sound);
		Assert.True(Shows("btn_music/is_off"));
		Tap("btn_resume");
		Tap("btn_play_main");
		Wait(0.6f);
		Tap("yosuke");
		Wait(0.1f);
		Assert.Equal("GameStart", Application.loadedLevelName);
		// Both choices carry into GameStart, where turning music back on sets the BGM volume to 1.
		Assert.Equal(0f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
		Assert.True(Find("btn_sound/is_off").activeSelf);
		Tap("btn_option");
		Wait(1f);
		Tap("btn_music");
		Assert.Equal(1f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
		Assert.True(Shows("btn_music/is_on"));
		NoErrors();
	}

	[Fact]
	public void YamadaStaysLockedUntilTheFirstLevelIsDone()
	{
		Start("select_nv");
		// Yamada is locked while the saved level is below 2; tapping the lock shows its canvas for
		// less than 4.6 s.
		Assert.False(TryTap("yamada"));
		Tap("khoa");
		Assert.True(Find("khoa/Canvas").activeSelf);
		Wait(4.6f);
		Assert.False(Find("khoa/Canvas").activeSelf);
		Tap("yosuke");
		Assert.Equal("GameStart", Application.loadedLevelName);

		Start("select_nv", () => PlayerPrefs.SetInt("level", 2));
		Tap("yamada");
		Assert.Equal("GameStart_yamada", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void TappingAnActShowsAnAdAndLoadsTheLevel()
	{
		Start("GameStart", () => { PlayerPrefs.SetInt("level", 7); PlayerPrefs.SetInt("tutorial", 1); });
		Wait(0.2f);
		Assert.True(Find("icon/Nightmare_act").activeSelf);
		// Level 7 shows the Nightmare tier and locks Act_3, since 7 - 5 leaves 2 acts.
		Assert.False(TryTap("Act_3"));
		Assert.True(Find("Act_3/lock").activeSelf);
		Tap("Act_2");
		// Act_2 starts level 7 (the tier's offset 5 plus 2) and shows an ad and the loading bar
		// before Game loads.
		Assert.Equal(7, Choose_act.levelStart);
		Assert.Contains(Engine.log, line => line.StartsWith("Ad: "));
		Assert.True(Find("loading1").activeSelf);
		Wait(0.5f);
		Assert.True(Find("loading1/slider").transform.localScale.x > 0);
		Wait(1f);
		Assert.Equal("Game", Application.loadedLevelName);
		NoErrors();

		// Started without the action that sets the tutorial key, Act_1 leads to the tutorial,
		// while Yamada's Act_1 goes to Game_yamada.
		Start("GameStart");
		Tap("Act_1");
		Wait(1.5f);
		Assert.Equal("Tutorial", Application.loadedLevelName);

		Start("GameStart_yamada");
		Tap("Act_1");
		Wait(1.5f);
		Assert.Equal("Game_yamada", Application.loadedLevelName);
		NoErrors();
	}

	[Theory]
	[InlineData(3, "normal_act", 0, 3)]
	[InlineData(10, "Nightmare_act", 5, 5)]
	[InlineData(12, "hell_act", 10, 2)]
	public void TheSavedLevelPicksItsTierAndGreysTheOthersOut(int level, string tier, int offset, int acts)
	{
		Start("GameStart", () => PlayerPrefs.SetInt("level", level));
		Wait(0.2f);
		// The cases give acts = level - offset (3 - 0 = 3, 10 - 5 = 5, 12 - 10 = 2); Nightmare's
		// bongMo shows up to level 5 and hell's up to level 10.
		Assert.Equal(offset, Choose_level.levelAct);
		Assert.Equal(acts, Choose_act.setValue);
		Assert.True(Find("icon/" + tier).activeSelf);
		Assert.Equal(level <= 5, Find("Nightmare_act/bongMo").activeSelf);
		Assert.Equal(level <= 10, Find("hell_act/bongMo").activeSelf);
		Assert.True(Find("Act_" + acts).GetComponent<Collider2D>().enabled);
		// Act_5's lock shows unless all five acts are reached.
		Assert.Equal(acts < 5, Find("Act_5/lock").activeSelf);
		NoErrors();
	}

	static void OpenShop()
	{
		Tap("btn_option");
		Wait(1f);
		Tap("btn_weapons");
		Wait(1f);
	}

	[Fact]
	public void BuyingASwordTakesItsPriceAndEquippingItChoosesIt()
	{
		Start("GameStart", () => PlayerPrefs.SetInt("Coin", 350));
		string save = Path.Combine(Application.persistentDataPath, "sword_save.txt");
		// sword_save.txt holds the equipped sword first and then the owned ones: "1,1," at start,
		// "1,1,2," after buying 2 and "2,1,2," once 2 is equipped.
		Assert.Equal("1,1,", File.ReadAllText(save));
		OpenShop();
		Tap("Btn_Right");
		Assert.True(Find("kho_do/2").activeSelf);
		Tap("kho_do/2/Buy");
		Wait(0.6f);
		Assert.True(Shows("panel_question"));
		Tap("btn_no");
		Wait(0.6f);
		Assert.Equal(350, PlayerPrefs.GetInt("Coin"));
		Tap("kho_do/2/Buy");
		Wait(0.6f);
		Tap("btn_yes");
		// Sword 2 costs 100, so 350 leaves 250, shown digit by digit as 2, 5, 0; answering no
		// costs nothing.
		Assert.Equal(250, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(new[] { "2", "5", "0" }, new[] { "Coin/Coin_0", "Coin/Coin_1", "Coin/Coin_2" }.Select(p => Find(p).GetComponent<SpriteRenderer>().sprite.name));
		Assert.Equal("1,1,2,", File.ReadAllText(save));
		Wait(0.6f);
		Assert.True(Shows("kho_do/2/btn_equip"));
		Tap("Btn_Right");
		// Sword 3 cannot be bought with the 250 left.
		Assert.False(TryTap("kho_do/3/Buy"));
		Tap("Btn_Left");
		Tap("kho_do/2/btn_equip");
		Assert.Equal("2", PlayerPrefs.GetString("Sword_chose"));
		// Equipping sword 2 sets Dame to 5, and the default sword sets it back to 0.
		Assert.Equal(5, PlayerPrefs.GetInt("Dame"));
		Assert.Equal("2,1,2,", File.ReadAllText(save));
		Tap("Btn_Left");
		Tap("kho_do/1/btn_equip_default");
		Assert.Equal("1", PlayerPrefs.GetString("Sword_chose"));
		Assert.Equal(0, PlayerPrefs.GetInt("Dame"));
		NoErrors();
	}

	[Fact]
	public void ASwordDearerThanTheCoinsCannotBeBought()
	{
		Start("GameStart_yamada", () => { PlayerPrefs.SetInt("Coin", 5000); PlayerPrefs.SetInt("Coin_1", 99); });
		Btn_Buy_Properties sword = Find("kho_do/2").GetComponent<Btn_Buy_Properties>();
		// Yamada's shop reads Coin_1, so 99 of it leaves sword 2 unbuyable despite 5000 in Coin.
		Assert.False(sword.BtnBuy.GetComponent<Collider2D>().enabled);
		Assert.True(sword.btnMo.activeSelf);
		Assert.True(Find("kho_do/1").GetComponent<Btn_Buy_Properties>().BtnApply.activeSelf);
	}

	[Fact]
	public void CoinCounterCapsAtFiveDigits()
	{
		Start("GameStart", () => PlayerPrefs.SetInt("Coin", 123456));
		// 123456 coins show as 99999 on the five digits.
		Assert.Equal("99999", string.Concat(Enumerable.Range(0, 5).Select(i => Find("Coin/Coin_" + i).GetComponent<SpriteRenderer>().sprite.name)));
	}
}
