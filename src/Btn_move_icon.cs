/*
 * Left and right arrows page through the children of SelectParrent. Only the child whose name
 * matches the shared page number is shown, and an arrow dims and stops taking clicks at its end of
 * the range.
 */
using UnityEngine;

public class Btn_move_icon : MonoBehaviour {
		public Transform SelectParrent;
		public GameObject Btn_l;
		public GameObject Btn_r;
		/// <summary>
		/// Static, so both arrows share one page number; every instance's Start resets it to 1.
		/// </summary>
		private static int index;
		// Use this for initialization
		void Start ()
		{
				if (this.name == "Btn_Left") {
						this.GetComponent<BoxCollider2D> ().enabled = false;
				}
				index = 1;
				Invoke ("fa", 1f);
				
		}

  
		void OnMouseDown ()
		{
				if (this.name == "Btn_Right") {
						iTween.FadeTo (Btn_l, 1, 0f);
						Btn_l.GetComponent<BoxCollider2D> ().enabled = true;
						index++;
						// With three children, Right moves the page 1→2→3, and at 3 it dims and
						// disables itself.
						if (index == SelectParrent.childCount) {
								iTween.FadeTo (this.gameObject, 0.5f, 0f);
								this.GetComponent<BoxCollider2D> ().enabled = false;
						}
				} else {
						if (this.name == "Btn_Left") {
								iTween.FadeTo (Btn_r, 1, 0f);
								Btn_r.GetComponent<BoxCollider2D> ().enabled = true;
								index--;
								if (index == 1) {
										iTween.FadeTo (this.gameObject, 0.5f, 0f);
										this.GetComponent<BoxCollider2D> ().enabled = false;
								}
						}
				}

				// Children must be named "1", "2", …; a child with any other name is always
				// hidden.
				foreach (Transform item in SelectParrent) {
						
						if (item.name == index.ToString ()) {
								item.gameObject.SetActive (true);
						} else {
								item.gameObject.SetActive (false);
						}

				}

		}

		/// <summary>
		/// Dims the left arrow while on page 1; btn_musicandsound_act also calls this when the
		/// weapons panel opens.
		/// </summary>
		public void fa ()
		{
				if (index == 1) {
						iTween.FadeTo (Btn_l, 0.5f, 0f);
				}
		}
}
