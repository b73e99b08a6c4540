/*
 * Test buttons named "1" to "4" play animation states on Char; holding "1" keeps a defend state
 * and the Game_Button.state1 flag on until release.
 */
using UnityEngine;

public class button_test : MonoBehaviour {
		public GameObject Char;
	// Use this for initialization
	void Start () {
			// Logs this object's name when the scene starts.
			Debug.Log ("ten la: " + this.name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

		void OnMouseDown ()
		{
				if (this.name == "1") {
						Char.GetComponent<Animator> ().Play ("Defender_Animation");
						Game_Button.state1 = true; 
						
				}
				if (this.name == "2") {
				
						Char.GetComponent<Animator> ().Play ("Attack2_Animation");
					
			
				}
				if (this.name == "4") {
				
							Char.GetComponent<Animator> ().Play ("Attack4_Animation");
			
				}
				if (this.name == "3") {
			
							// Starts Attack3 at 10% of its length; layer −1 lets the Animator use
							// the first layer that has this state.
							Char.GetComponent<Animator> ().Play ("Attack3_Animation", -1, 0.1f);
			
				}
		}

		void OnMouseUp ()
		{
				// Releasing "1" returns Char to its idle state and clears the flag set on press.
				if (this.name == "1") {
						Char.GetComponent<Animator> ().Play ("Character_Animation");		
						Game_Button.state1 = false;
				}
		}
}
