/*
 * Shows a loading bar while the next scene loads asynchronously. The target depends on the current
 * scene and, for GameStart, on the tutorial flag in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class LoadSceneTest : MonoBehaviour {
		public GameObject loadSlider;
		public GameObject icon;
		private float value;
		private AsyncOperation async;
		void Awake ()
		{

		}

		void Start ()
		{
				icon.transform.position = loadSlider.transform.position;
				loadSlider.transform.localScale = new Vector3 (0, 1.3f, 1f);
				StartCoroutine (loadScene ());
		}

		void Update ()
		{
				
		}
		IEnumerator loadScene(){
						
				if (Application.loadedLevelName == "GameStart") {
						// A tutorial value of 0, the default when the key is unset, sends the
						// player to the tutorial first.
						if(PlayerPrefs.GetInt("tutorial")==0)
						{
								async = Application.LoadLevelAsync ("Tutorial");
						}else
						{
								async=Application.LoadLevelAsync("Game");
						}
				}
				if (Application.loadedLevelName == "GameStart_yamada" && this.name == "loading1") {
						async = Application.LoadLevelAsync ("Game_yamada");
				}
				if (Application.loadedLevelName == "Tutorial") {
						async = Application.LoadLevelAsync ("Game");
				}
				while (!async.isDone) {
						// Async progress stops at 0.9 until activation, so dividing by 0.9 maps it
						// to 0–1. At 0.45 the bar is half full and the icon sits at x = −5.2 +
						// 10.4 × 0.5 = 0.
						float value_loading = async.progress / 0.9f;
						iTween.ScaleTo (loadSlider, new Vector3 (value_loading, 1.3f, 1f), 2);
						iTween.MoveTo (icon, new Vector3 (-5.2f + 10.4f * value_loading, 0f, 0f), 2);
						
						yield return null;
				}
				

				
		}
}
