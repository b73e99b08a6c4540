/*
 * Drives the tap-button stage of a combat tutorial. Several sibling buttons share this script and
 * are told apart by their GameObject name ("1", "3", "4", "5"). Presses play a character attack,
 * and OnMouseUp moves the lesson on: three taps on "3" unlock "1", four more taps on "3" unlock
 * "4", then "3" is re-armed for a timed phase and "5" handles defending. Delayed Invoke calls pass
 * focus by enabling one sibling's collider, arrow and title and locking the rest, while static
 * flags carry the stage between the instances.
 */
using UnityEngine;



public class TutorialBtnGame : MonoBehaviour {
	/// <summary>
	/// Tap counts for the two rounds on button "3". They are per instance, so only the "3" object's
	/// values advance.
	/// </summary>
	private int d3=0, d4=0;
	public GameObject Character;
	public GameObject arrow,title;
	public GameObject eff,TutorialGm;
	/// <summary>
	/// Static so that btn1, which runs on button "1", can switch button "3" from the three-tap
	/// round to the four-tap round. After btn1 runs, only btn4 is true.
	/// </summary>
	static bool btn3,btn4;
	public GameObject btnMo3;
	public static bool checkIns = false;
	public GameObject tapEnywhere;
	public GameObject[] sang;
	public GameObject hit3,hit4,title5;
	public GameObject countHit;
	public GameObject great,awesome;
	public GameObject[] count_ani;
	/// <summary>
	/// Shared glow level: each press on button "3" raises it, and buttons "1" and "4" reset it to
	/// 0. sangControl shows that many sang entries.
	/// </summary>
	static int sang_count=0;
	public GameObject btn5,arrow5,title51,panel5;
	public GameObject hold5;
	public static bool checkbool5 = false;
	public static bool checkDenfen1 = false,checkDenfen2 = false;
	public static bool tutoCompleted = false;
	public static bool slow = false;
	public GameObject toSlow;
	public static bool dame=false;
	public static int d5;
	public GameObject countDie;
	public GameObject titleHoiMau;
	static bool btnHoiMau=false;
	public GameObject btn55;
	int countBtn3;

	// Use this for initialization
	void Start () {
		// Every instance resets the shared statics, so the tutorial restarts from the three-tap
		// round whenever the scene loads.
		checkIns = false;
		checkbool5= false;
		tutoCompleted = false;
		btnHoiMau=false;
		dame=false;
		btn3=true;
		btn4=false;
		sang_count=0;

		// Only the "3" instance hides the stage captions, making them transparent at once so that
		// later FadeTo calls can bring them in.
		if(this.name == "3"){
			iTween.FadeTo(hit3,0f,0);
			iTween.FadeTo(hit4,0f,0);
			iTween.FadeTo(title5,0f,0);
			iTween.FadeTo(great,0f,0);
			iTween.FadeTo(awesome,0f,0);
			iTween.FadeTo(title51,0f,0);
			iTween.FadeTo(toSlow,0f,0);
			iTween.FadeTo(titleHoiMau,0f,0);
		}
		// The counter shows progress toward the first stage's 3 hits.
		countHit.GetComponent<Tutorial_countHit>().setCount(0,3);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
		Instantiate(eff,transform.position,Quaternion.identity);
		if(this.name == "1")
		{
			Character.GetComponent<Animator>().Play("Attack1_Animation");

			sang_count=0;
			sangControl();
		}
		
		else if (this.name == "3")
		{
			Character.GetComponent<Animator>().Play("Attack3_Animation",-1,0.1f);

			sang_count ++;
			sangControl();
		}
		else if (this.name == "4")
		{
			Character.GetComponent<Animator>().Play("Attack4_Animation");
			sang_count=0;
			sangControl();
		}
		else if (this.name == "5")
		{
			Game_Button.stateBtn5 = true;
			Character.GetComponent<Animator>().Play("Defender_Animation");
			Game_Button.state1 = true;
			// Sets the enemy child "Gand" animator back to normal speed when the player starts
			// defending.
			GameObject gd = TutorialGm.GetComponent<_Tutorial>().enemyTutorial.transform.FindChild("Gand").gameObject;
			gd.GetComponent<Animator>().speed = 1f;

		}

		
	}
	
	void OnMouseUp()
	{
		if(this.name == "3")
		{
			// First round: d3 goes 1, 2, 3, and count_ani[d3-1] lights one marker per tap while
			// the counter reads d3 of 3. At 3 the button locks itself, and btn3_d3 hands focus to
			// button "1" half a second later.
			if(btn3)
			{

				d3++;
				count_ani[d3-1].SetActive(true);
				countHit.GetComponent<Tutorial_countHit>().setCount(d3,3);
				countHit.GetComponent<Tutorial_countHit>().playAni();
				if(d3 == 3){

					iTween.FadeTo(hit3,1f,.5f);
					Invoke ("btn3_d3", 0.5f);
					this.GetComponent<BoxCollider2D>().enabled = false;
				}
			}


			// Second round, opened by btn1: the same pattern runs up to 4, then btn3_d4 hands
			// focus to button "4".
			if(btn4)
			{
				d4++;
				count_ani[d4-1].SetActive(true);
				countHit.GetComponent<Tutorial_countHit>().setCount(d4,4);
				countHit.GetComponent<Tutorial_countHit>().playAni();
				if(d4 == 4)
				{
					iTween.FadeTo(hit4,1f,.5f);
					Invoke ("btn3_d4", 0.5f);
					this.GetComponent<BoxCollider2D>().enabled = false;
				}
			}
			// Timed phase: each tap locks button "3" and shows btnMo3, and batLaiBtn3 unlocks it 2
			// s later. countBtn3 values 1 to 3 re-arm the button, and the fourth tap leaves it
			// locked.
			if(btnHoiMau)
			{
				countBtn3++;
				this.GetComponent<BoxCollider2D>().enabled = false;
				btnMo3.gameObject.SetActive(true);
				btnMo3.gameObject.GetComponent<SpriteRenderer>().enabled = true;
				title.gameObject.SetActive(false);
				arrow.gameObject.SetActive(false);
				if(countBtn3 <4)
					Invoke ("batLaiBtn3",2f);
			}
		}
		else if(this.name =="1")
		{
			// Resets the counter to 0 of 4 for the coming round and shows "great" for half a
			// second before fading it out.
			countHit.GetComponent<Tutorial_countHit>().setCount(0,4);
			iTween.FadeTo(hit3,0f,.5f);
			iTween.FadeTo(great,1f,0);
			iTween.FadeTo (great, iTween.Hash ("alpha", 0f, "time", 0.5f,"delay",.5f));
			Invoke ("btn1",2f);

			this.GetComponent<BoxCollider2D>().enabled = false;
		}
		else if(this.name =="4")
		{
			iTween.FadeTo(hit4,0f,0);
			iTween.FadeTo(awesome,1f,0);
			iTween.FadeTo (awesome, iTween.Hash ("alpha", 0f, "time", 0.5f,"delay",.5f));
			// titleHoiMau appears after 1.5 s. chayDame reopens button "3" after 3 s, and
			// btnHoiMau routes its taps to the timed phase.
			iTween.FadeTo (titleHoiMau, iTween.Hash ("alpha", 1f, "time", 0.5f,"delay",1.5f));
			this.GetComponent<BoxCollider2D>().enabled = false;

			// Shows this button's locked overlay, which is the child sprite named like the button.
			transform.FindChild(this.name).gameObject.GetComponent<SpriteRenderer>().enabled= true;

			arrow.SetActive(false);
			title.SetActive (false);
			countHit.SetActive (false);
			countDie.SetActive (true);
			btn4 = false;

			Invoke ("chayDame",3f);
			btnHoiMau = true;


		}
		else if (this.name == "5")
		{
			Character.GetComponent<Animator>().Play("Character_Animation");

			// d5 is static and only grows here. The first release after checkDenfen1 is set hides
			// the hint, shows panel5, and keeps Enemy_Controller.actTu off for one second until
			// trueEnemy runs.
			if(checkDenfen1 == true){
				d5++;

				if(d5 == 1){
					arrow5.SetActive(false);
					this.transform.FindChild(this.name).gameObject.GetComponent<SpriteRenderer>().enabled= true;
					Enemy_Controller.actTu = false;
					hold5.SetActive(false);
					panel5.SetActive(true);


					Invoke ("trueEnemy",1f);
				}
			}
			Game_Button.state1 = false;
			// Once tutoCompleted is set, every sibling is unlocked and its overlay child is
			// hidden. The "Grand" object is destroyed if present, and the tap-anywhere prompt
			// appears after 2 s.
			if(tutoCompleted == true)
			{
				foreach(Transform child in transform.parent)
				{
					child.GetComponent<BoxCollider2D>().enabled= true;
					child.FindChild(child.name).gameObject.SetActive(false);
				}
				Invoke("callTap",2f);

				if (GameObject.Find("Grand")!=null)
				{
					GameObject GrandDelete = GameObject.Find("Grand");
					Destroy(GrandDelete);
				}
			}

		}
	}

	void callTap()
	{
		tapEnywhere.SetActive(true);
	}
	/// <summary>
	/// Example: with sang_count 2 and four entries, sang[0] and sang[1] are active and sang[2] and
	/// sang[3] are off. A sang_count of 0 turns them all off.
	/// </summary>
	void sangControl(){

		for(int i = 0;i<sang.Length;i++)
		{
			if(i<sang_count){
				sang[i].SetActive(true);
			}
			else
			{
				sang[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Runs on button "3". Enables only sibling "1" with its arrow and title, and shows the overlay
	/// on every other sibling. Each sibling needs a TutorialBtnGame and an overlay child named like
	/// itself.
	/// </summary>
	void btn3_d3()
	{
		foreach(Transform child in transform.parent)
		{
			if(child.name =="1"){
				child.GetComponent<BoxCollider2D>().enabled= true;
				child.FindChild(child.name).gameObject.GetComponent<SpriteRenderer>().enabled= false;
				child.gameObject.GetComponent<TutorialBtnGame>().arrow.SetActive(true);
				child.gameObject.GetComponent<TutorialBtnGame>().title.SetActive(true);
			}
			else{
				child.GetComponent<BoxCollider2D>().enabled= false;
				child.FindChild(child.name).gameObject.GetComponent<SpriteRenderer>().enabled= true;
				child.gameObject.GetComponent<TutorialBtnGame>().arrow.SetActive(false);
				child.gameObject.GetComponent<TutorialBtnGame>().title.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same hand-off as btn3_d3, but to sibling "4".
	/// </summary>
	void btn3_d4()
	{
		foreach(Transform child in transform.parent)
		{

			if(child.name =="4"){
				child.GetComponent<BoxCollider2D>().enabled= true;
				child.FindChild(child.name).gameObject.GetComponent<SpriteRenderer>().enabled= false;
				child.gameObject.GetComponent<TutorialBtnGame>().arrow.SetActive(true);
				child.gameObject.GetComponent<TutorialBtnGame>().title.SetActive(true);
			}
			else{
				child.GetComponent<BoxCollider2D>().enabled= false;
				child.FindChild(child.name).gameObject.GetComponent<SpriteRenderer>().enabled= true;
				child.gameObject.GetComponent<TutorialBtnGame>().arrow.SetActive(false);
				child.gameObject.GetComponent<TutorialBtnGame>().title.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Runs on button "1" 2 s after its release. It switches button "3" to the four-tap round,
	/// locks this button and reopens "3".
	/// </summary>
	void btn1()
	{
		btn3 = false;
		btn4 = true;
		
		this.GetComponent<BoxCollider2D>().enabled = false;
		arrow.SetActive(false);
		title.SetActive (false);
		this.transform.FindChild(this.name).gameObject.GetComponent<SpriteRenderer>().enabled= true;

		foreach(Transform child in transform.parent)
		{

			if(child.name =="3"){
				child.GetComponent<BoxCollider2D>().enabled= true;
				child.FindChild(child.name).gameObject.GetComponent<SpriteRenderer>().enabled= false;
				child.gameObject.GetComponent<TutorialBtnGame>().arrow.SetActive(true);
				child.gameObject.GetComponent<TutorialBtnGame>().title.SetActive(true);
			}
		}
	}
	void trueEnemy(){
		Enemy_Controller.actTu = true;
		
	}

	/// <summary>
	/// Invoked 3 s after button "4" is released. dame is raised at the moment button "3" reopens.
	/// </summary>
	void chayDame(){
		dame = true;

		foreach(Transform child in transform.parent)
		{
			if(child.name =="3"){
				child.GetComponent<BoxCollider2D>().enabled= true;
				child.FindChild(child.name).gameObject.GetComponent<SpriteRenderer>().enabled= false;
				child.gameObject.GetComponent<TutorialBtnGame>().arrow.SetActive(true);
				child.gameObject.GetComponent<TutorialBtnGame>().title.SetActive(true);
			}
		}

	}

	void batLaiBtn3()
	{
		this.GetComponent<BoxCollider2D>().enabled = true;
		btnMo3.gameObject.SetActive(false);
		title.gameObject.SetActive(true);
		arrow.gameObject.SetActive(true);
	}
	
}
