// Builder of the endings, Ending_yosuke and Ending_yamada: the story pages, the box that turns them,
// and the buttons back to the main menu or to a hero's stage select.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	static void Ending()
	{
		Bgm();
		Audio(Obj("LaVang"), "la_vang", 60f).Play();
		GameObject story = Obj("Ending");
		for (int i = 0; i <= 4; i++) {
			GameObject page = Sprite(i.ToString(), story, 0, 0, Application.loadedLevelName + "_page" + i);
			if (i > 0) page.SetActive(false);
		}
		GameObject box = Button("box", null, 0, -2);
		Audio(box, "page", 0.5f);
		Add<hien_ht>(box);
		foreach (string name in new[] { "mainmenu", "yosuke", "yamada" }) {
			GameObject button = Button(name, null, name == "mainmenu" ? -6 : name == "yosuke" ? 4 : 6, -4);
			Audio(button, "click", 0.2f);
			Add<Button_inGame>(button);
		}
	}
}
