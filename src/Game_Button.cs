/*
 * Turns taps on the on-screen attack buttons into character actions in the two scenes "Game" and
 * "Game_yamada". On press, the object's own name picks an animation to play on Character, unless a
 * blocking state is current. Button "3" also fills a static gauge (total) that every button
 * shares. On release, each button takes its value from the gauge. Every button in btn then has its
 * collider and sorting order set by whether its value still fits in the gauge, and the first total
 * entries of light_s are lit. Button "5" holds the shared static flags up from press to release.
 */
using UnityEngine;
using System.Collections;
public class Game_Button : MonoBehaviour
{
	public GameObject Character;
	/// <summary>
	/// Both flags are static, so every button and any other script reading them sees one value;
	/// they go true while button 5 is held and false on its release.
	/// </summary>
	public static bool state1;
	public GameObject[] btn;
	public GameObject[] light_s;
	public int value;
	/// <summary>
	/// One gauge for all buttons, kept within 0 to 4; each instance's Start sets it back to 0.
	/// </summary>
	static int total;
	public GameObject eff;
	public GameObject child_3;
	public GameObject arrow;
	public static bool stateBtn5;
	public GameObject vetchem;
	/// <summary>
	/// True from the moment button 3 switches its collider off until changeBox runs, so repeated
	/// presses in that window schedule only one Invoke.
	/// </summary>
	bool enableBox;
	void Start () {
		enableBox = false;
		// Buttons start unclickable; Game_Manager.enable_box later turns on the colliders of the
		// children of its btn named "3" and "5".
		GetComponent<BoxCollider2D> ().enabled = false;
		total =0;
		vetchem = GameObject.Find ("EffTrail");
	}
	void OnMouseDown ()
	{
		if (Application.loadedLevelName == "Game") {
			Instantiate (eff, transform.position, Quaternion.identity);
			if (name == "1") {
				// While Attack2_Animation is the current state on layer 0, presses of 1, 3 and 4
				// leave the character alone, though the tap effect above has already spawned.
				if (!Character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Attack2_Animation")) {
					Character.GetComponent<Animator> ().Play ("Attack1_Animation");
				}
			}
			else if (name == "3") {
				if (!Character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Attack2_Animation")) {
					// Layer -1 with normalized time 0.05 restarts the clip just past its start,
					// even if it is already playing, so rapid taps replay it.
					Character.GetComponent<Animator> ().Play ("Attack3_Animation",-1,0.05f);
					total++;
					// Example: with total at 4, one more press makes it 5 and this resets it to 4.
					if (total >=4) {
						total=4;
					}
					// Button 3 disables its own collider once per press. changeBox runs after
					// the saved Speed plus 0.1 seconds to turn back on the colliders the gauge covers.
					if (!enableBox) {
						transform.GetComponent<Collider2D> ().enabled = false;
						enableBox = true;
						Invoke ("changeBox", PlayerPrefs.GetFloat ("Speed") + 0.1f);
					}
				}
			}
			else if (name =="4") {
				if (!Character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Attack2_Animation")) {
					Character.GetComponent<Animator> ().Play ("Attack4_Animation");
				}
			}
			else if (name =="5") {
				// stateBtn5 is set even while the lock state plays; state1 is set only when the
				// defend animation actually starts.
				stateBtn5 = true;
				if (!Character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Attack2_Animation")) {
					Character.GetComponent<Animator>().Play ("Defender_Animation");
					state1 = true;
				}
			}
		}
		else if (Application.loadedLevelName == "Game_yamada") {
			Instantiate (eff, transform.position, Quaternion.identity);
			if (name == "1") {
				
				// The delayed hit starts whether or not phan_don is playing; only the animation is
				// gated.
				StartCoroutine (delay_1 ());
				if (!Character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("phan_don")) {
					Character.GetComponent<Animator> ().Play ("skill_dap");
				}
			}
			else if (name == "3") {
				// At3 runs on every press, before the phan_don check.
				Character.GetComponent<character_controller_1>().At3();
				if (!Character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("phan_don")) {
					total++;
					if (total >=4) {
						total=4;
					}
					Character.GetComponent<Animator> ().Play ("skill_thuong",-1,0.05f);
					if (!enableBox) {
						transform.GetComponent<Collider2D> ().enabled = false;
						enableBox = true;
						Invoke ("changeBox", PlayerPrefs.GetFloat ("Speed") + 0.3f);
					}
				}
			}
			else if (name =="4") {
				StartCoroutine(delay_4());
				if (!Character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("phan_don")) {
					Character.GetComponent<Animator> ().Play ("skill_lonnguoc");

				}
			}
			else if (name =="5") {
				stateBtn5 = true;
				if (!Character.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("phan_don")) {
					Character.GetComponent<Animator>().Play ("do_don");
					state1 = true;
				}
			}
		}
	}
	/// <summary>
	/// Effect at 0.6 s after the press, then At1 at 1.2 s.
	/// </summary>
	IEnumerator delay_1(){
		yield return new WaitForSeconds(0.6f);
		Character.GetComponent<character_controller_1>().ins_eff_chem1();
		yield return new WaitForSeconds(0.6f);
		Character.GetComponent<character_controller_1>().At1();
	}
	/// <summary>
	/// Effect at 0.8 s after the press, then At4 at 1.3 s.
	/// </summary>
	IEnumerator delay_4(){
		yield return new WaitForSeconds(0.8f);
		Character.GetComponent<character_controller_1>().ins_eff_chem3();
		yield return new WaitForSeconds(0.5f);
		Character.GetComponent<character_controller_1>().At4();
	}
	void OnMouseUp ()
	{ 
		if (Application.loadedLevelName == "Game") {
			// The gauge never drops below 0.
			total-=value;
			if (total <=0) {
			total=0;
			}
			for (int i =0; i < btn.Length; i ++) {
				// A button whose value fits is shown at sorting order 0, and its collider is
				// turned on unless it is the button just released. A button whose value does not
				// fit is switched off and drawn at order 2, this one included.
				if (btn[i].GetComponent<Game_Button>().value <= total) {
					if (btn[i] != gameObject){
						btn[i].GetComponent<BoxCollider2D>().enabled = true;
					}
					btn[i].transform.FindChild(btn[i].name).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
				}
				else  {
					btn[i].GetComponent<BoxCollider2D>().enabled = false;
					btn[i].transform.FindChild(btn[i].name).gameObject.GetComponent<SpriteRenderer>().sortingOrder= 2;

				}
			}

			for (int  i =0; i< light_s.Length; i ++){
				// Example: total 2 lights light_s[0] and light_s[1] and turns every later entry
				// off.
				if (i < total){
					light_s[i].SetActive(true);
				}
				else 
				{
					light_s[i].SetActive(false);
				}
			}

			if(name =="5"){
				
				if (!Character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation"))
				{
					// The character returns to idle only if not locked, but both flags clear
					// either way.
					Character.GetComponent<Animator>().Play ("Character_Animation");
				}
				state1 =false;
				stateBtn5 = false;
			}
		}
		else if (Application.loadedLevelName == "Game_yamada") {
			// Same gauge, collider and light update as the "Game" branch; only the button-5
			// animation names differ.
			total-=value;
			if (total <=0) {
			total=0;
			}
			for (int i =0; i < btn.Length; i ++) {
				if (btn[i].GetComponent<Game_Button>().value <= total) {
					if (btn[i] != gameObject){
						btn[i].GetComponent<BoxCollider2D>().enabled = true;
					}
					btn[i].transform.FindChild(btn[i].name).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
				}
				else  {
					btn[i].GetComponent<BoxCollider2D>().enabled = false;
					btn[i].transform.FindChild(btn[i].name).gameObject.GetComponent<SpriteRenderer>().sortingOrder= 2;
					
				}
			}
			for (int  i =0; i< light_s.Length; i ++){
				if (i < total){
					light_s[i].SetActive(true);
				}
				else 
				{
					light_s[i].SetActive(false);
				}
			}
			if(name =="5"){
				
				if (!Character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("phan_don"))
				{
					Character.GetComponent<Animator>().Play ("waiting");
				}
				state1 =false;
				stateBtn5 = false;
			}
		}
	}
	/// <summary>
	/// Switches child_3's collider off, not on.
	/// </summary>
	void Enable_btn(){
		child_3.GetComponent<BoxCollider2D>().enabled =false;
	}
	void changeBox(){
		for (int  i =0; i < btn.Length; i ++) {
			// Uses total as it stands when the Invoke fires, not at the press, so a release in
			// between can leave buttons off.
			if (enableBox && btn[i].GetComponent<Game_Button>().value <= total) {
				btn [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
		enableBox = false;
	}
}
