/*
 * Drives a spawned attack object. On Awake it can play its own sound at a volume set by the global
 * sound flag. On Start it adds a bonus to dame from the tutorial state or from PlayerPrefs and can
 * schedule its own destruction. Each frame it moves in a direction chosen by its clone name. It is
 * destroyed once no camera renders it, and the object named "4(Clone)" is also destroyed once it
 * passes x = 15.
 */
using UnityEngine;

public class Attack_Controller : MonoBehaviour {

	public float dame;
	public bool destroy_this;
	public float speed;
	public bool autoDes;
	public float timeDes;
	public bool isAudio;
	// Use this for initialization
	void Awake () {
		if(isAudio == true){

			AudioSource aus = GetComponent <AudioSource>();

			// An is_sound of 0 mutes the clip and any other value plays it at full volume; Play
			// runs in both cases, so a muted clip still plays silently.
			if(btn_MusicAndSound_ingame.is_sound == 0){
				GetComponent<AudioSource>().volume = 0;
			}else{
				GetComponent<AudioSource>().volume = 1;

			}

			aus.Play();
		}
	}

	void Start () {
		if (Application.loadedLevelName == "Tutorial")
		{
			// Tutorial bonuses are fixed by object name while TutorialBtnGame.dame is set: "1"
			// gets +10, "2" gets +30 and any other name gets +50. Otherwise dame is zeroed,
			// whatever the inspector value was.
			if (TutorialBtnGame.dame)
			{
				if (name == "1")
				{
					dame += 10;
				}
				else if (name == "2")
				{
					dame += 30;
				}
				else
				{
					dame += 50;
				}
			}
			else
			{
				dame = 0;
			}
		}
		else
		{
			// Example: with an inspector dame of 5, cir 2.5 and Dame 3, the object named "1" ends
			// at 10.5 and every other object ends at 8.
			if (name == "1")
				dame += PlayerPrefs.GetFloat("cir") + PlayerPrefs.GetInt("Dame");
			else
				dame += PlayerPrefs.GetInt("Dame");
		}
		if (autoDes == true) {
			Destroy(gameObject, timeDes);
		}
	}
	
	void Update () {
		// Named projectiles move 15 units per second because the step is scaled by deltaTime.
		// Every other object moves speed units per frame along local x, unscaled.
		if (name == "skill_thuong_phai(Clone)") {
			transform.Translate(Vector3.right * Time.deltaTime * 15);
		} else if (name == "skill_thuong_trai(Clone)") {
			transform.Translate(Vector3.left * Time.deltaTime * 15);
		} else if (name == "skill_thuong_tren(Clone)") {
			transform.Translate(Vector3.up * Time.deltaTime * 15);
		} else if (name == "skill_thuong_duoi(Clone)") {
			transform.Translate(Vector3.down * Time.deltaTime * 15);
		} else if (name == "yosuke_phai(Clone)") {
			transform.Translate(Vector3.right * Time.deltaTime * 15);
		} else if (name == "yosuke_trai(Clone)") {
			transform.Translate(Vector3.left * Time.deltaTime * 15);
		} else if (name == "yosuke_tren(Clone)") {
			transform.Translate(Vector3.up * Time.deltaTime * 15);
		} else if (name == "yosuke_duoi(Clone)") {
			transform.Translate(Vector3.down * Time.deltaTime * 15);
		}else{
			transform.Translate(new Vector3(speed,0,0));
		}
		if(this.name == "4(Clone)"){
			if (transform.position.x > 15) {
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Unity calls this when the renderer is no longer seen by any camera.
	/// </summary>
	void OnBecameInvisible(){
		Destroy(gameObject);
	}
	
}
