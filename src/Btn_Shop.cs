/*
 * Opens the shop on click: Start collapses and hides the shop and the dimming panel, and
 * OnMouseDown fades them in and hides the controls of the current menu scene.
 * btn_musicandsound_act.btnResume1 brings those controls back.
 */
using UnityEngine;

public class Btn_Shop : MonoBehaviour
{
		public GameObject Shop;
		public GameObject panel_act;
		public GameObject panel_mo;
		public GameObject btnPlay;
		public GameObject Quay;

		// Use this for initialization
		void Start ()
		{
				iTween.ScaleTo (Shop, new Vector3 (0f, 0f, 0f), 0f);
				iTween.FadeTo (Shop, 0f, 0f);
				iTween.FadeTo (panel_mo,0f,0f);

		}

		void OnMouseDown ()
		{
				iTween.FadeTo (panel_mo, 1f, 0.5f);
				iTween.ScaleTo (Shop, new Vector3 (0.7f, 0.7f, 0.7f), 0f);
				iTween.FadeTo (Shop, 1f, 1f);

				if(Application.loadedLevelName=="main")
				{
						btnPlay.SetActive(false);
						Quay.SetActive(false);
				}

				if (Application.loadedLevelName == "GameStart" || Application.loadedLevelName == "GameStart_yamada") {
						iTween.FadeTo (panel_act, 0f, 0.5f);
						// The scale to zero waits 0.5 s, so the fade-out finishes before the panel
						// collapses.
						iTween.ScaleTo (panel_act,iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0f,"delay",0.5f));
				}
		}
}
