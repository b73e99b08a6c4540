/*
 * A four-direction attack button for the bonus stage. On a click, the loaded scene's name picks
 * which character and which clips to use, and this object's name picks the direction. The button
 * plays an attack animation on the character, then after 0.1 s spawns the skill_thuong prefab at a
 * fixed spot under objParrent and plays a sword sound. The button's own 2D collider stays off for
 * 1 s, so a swing can't be retriggered until Enable_box runs. count_swing is shared by all eight
 * spawn methods, so the two sounds alternate whatever direction is pressed.
 */
using UnityEngine;

public class button_in_bonus : MonoBehaviour {
	public GameObject character;
	public GameObject objParrent;
	public AudioClip[] dam_kiem;
	public GameObject skill_thuong;
	/// <summary>
	/// Counts every spawned swing across all directions; its parity picks dam_kiem[0] or
	/// dam_kiem[1], so dam_kiem needs at least two clips.
	/// </summary>
	private int count_swing;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Only the names "phai", "trai", "tren" and "duoi" trigger an attack. Any other name, or a
	/// scene other than "Game_yamada" or "Game", still runs the grandparent lookup but nothing
	/// else.
	/// </summary>
	void  OnMouseDown (){
		if(Application.loadedLevelName=="Game_yamada"){
			// The grandparent must have a child named "yamada" in this scene, otherwise FindChild
			// yields null and reading gameObject fails.
			GameObject day = transform.parent.parent.FindChild("yamada").gameObject;
		if(name == "phai"){
			day.GetComponent<Animator>().Play("skill_thuong_2");
			// Invoke looks the method up by its string name, so renaming a spawn method silently
			// breaks the attack; the 0.1 s delay lets the animation start before the hit object
			// appears.
			Invoke("skill_thuong_phai",0.1f);
			// The collider is switched off before the click returns, and Enable_box turns it back
			// on 1 s later.
			transform.GetComponent<Collider2D>().enabled = false;
			Invoke("Enable_box",1);
		}
		if(name == "trai"){
			day.GetComponent<Animator>().Play("skill_thuong_1");
			Invoke("skill_thuong_trai",0.1f);
			transform.GetComponent<Collider2D>().enabled = false;
			Invoke("Enable_box",1);
		}
		if(name == "tren"){
			day.GetComponent<Animator>().Play("skill_thuong_tren");
			Invoke("skill_thuong_tren",0.1f);
			transform.GetComponent<Collider2D>().enabled = false;
			Invoke("Enable_box",1);
		}
		if(name == "duoi"){
			day.GetComponent<Animator>().Play("skill_thuong_duoi");
			Invoke("skill_thuong_duoi",0.1f);
			transform.GetComponent<Collider2D>().enabled = false;
			Invoke("Enable_box",1);
		}
		}
		if(Application.loadedLevelName=="Game"){
			// In the "Game" scene the animated child is "Character", with the Attack3_* clips
			// paired to the yosuke_* spawners.
			GameObject day = transform.parent.parent.FindChild("Character").gameObject;
		if(name == "phai"){
			day.GetComponent<Animator>().Play("Attack3_2");
			Invoke("yosuke_phai",0.1f);
			transform.GetComponent<Collider2D>().enabled = false;
			Invoke("Enable_box",1);
		}
		if(name == "trai"){
			day.GetComponent<Animator>().Play("Attack3_1");
			Invoke("yosuke_trai",0.1f);
			transform.GetComponent<Collider2D>().enabled = false;
			Invoke("Enable_box",1);
		}
		if(name == "tren"){
			day.GetComponent<Animator>().Play("Attack3_tren");
			Invoke("yosuke_tren",0.1f);
			transform.GetComponent<Collider2D>().enabled = false;
			Invoke("Enable_box",1);
		}
		if(name == "duoi"){
			day.GetComponent<Animator>().Play("Attack3_duoi");
			Invoke("yosuke_duoi",0.1f);
			transform.GetComponent<Collider2D>().enabled = false;
			Invoke("Enable_box",1);
		}
		}
	}
	/// <summary>
	/// Spawns at fixed world positions: right (3, 1.3), left (-3, 1.3), up (0, 3) and down (0, -3),
	/// parented to objParrent.
	/// </summary>
	public void skill_thuong_phai (){
		count_swing++;
		GameObject bullet2 = Instantiate(skill_thuong, new Vector3(3, 1.3f, 0), Quaternion.identity) as GameObject;
		bullet2.transform.parent = objParrent.transform;
		AudioSource au = GetComponent<AudioSource>();
		// Example: the first swing makes count_swing 1, which is odd, so clip 0 plays; the second
		// makes it 2 and plays clip 1.
		if(count_swing % 2== 1)
			au.clip =  dam_kiem[0];
		else 
			au.clip =  dam_kiem[1];
		// Uses the AudioSource on this button, replacing whatever clip it held before.
		au.Play();
	}
	public void skill_thuong_trai (){
		count_swing++;
		GameObject bullet2 = Instantiate(skill_thuong, new Vector3(-3, 1.3f, 0), Quaternion.identity) as GameObject;
		bullet2.transform.parent = objParrent.transform;
		AudioSource au = GetComponent<AudioSource>();
		if(count_swing % 2== 1)
			au.clip =  dam_kiem[0];
		else 
			au.clip =  dam_kiem[1];
		au.Play();
	}
	public void skill_thuong_tren (){
		count_swing++;
		GameObject bullet2 = Instantiate(skill_thuong, new Vector3(0, 3, 0), Quaternion.identity) as GameObject;
		bullet2.transform.parent = objParrent.transform;
		AudioSource au = GetComponent<AudioSource>();
		if(count_swing % 2== 1)
			au.clip =  dam_kiem[0];
		else 
			au.clip =  dam_kiem[1];
		au.Play();
	}
	public void skill_thuong_duoi (){
		count_swing++;
		GameObject bullet2 = Instantiate(skill_thuong, new Vector3(0, -3, 0), Quaternion.identity) as GameObject;
		bullet2.transform.parent = objParrent.transform;
		AudioSource au = GetComponent<AudioSource>();
		if(count_swing % 2== 1)
			au.clip =  dam_kiem[0];
		else 
			au.clip =  dam_kiem[1];
		au.Play();
	}
	/// <summary>
	/// The yosuke_* spawners place the left and right hits closer and lower, at (±2, 0.42), while
	/// up and down match the yamada ones.
	/// </summary>
	public void yosuke_phai (){
		count_swing++;
		GameObject bullet2 = Instantiate(skill_thuong, new Vector3(2, 0.42f, 0), Quaternion.identity) as GameObject;
		bullet2.transform.parent = objParrent.transform;
		AudioSource au = GetComponent<AudioSource>();
		if(count_swing % 2== 1)
			au.clip =  dam_kiem[0];
		else 
			au.clip =  dam_kiem[1];
		au.Play();
	}
	public void yosuke_trai (){
		count_swing++;
		GameObject bullet2 = Instantiate(skill_thuong, new Vector3(-2, 0.42f, 0), Quaternion.identity) as GameObject;
		bullet2.transform.parent = objParrent.transform;
		AudioSource au = GetComponent<AudioSource>();
		if(count_swing % 2== 1)
			au.clip =  dam_kiem[0];
		else 
			au.clip =  dam_kiem[1];
		au.Play();
	}
	public void yosuke_tren (){
		count_swing++;
		GameObject bullet2 = Instantiate(skill_thuong, new Vector3(0, 3f, 0), Quaternion.identity) as GameObject;
		bullet2.transform.parent = objParrent.transform;
		AudioSource au = GetComponent<AudioSource>();
		if(count_swing % 2== 1)
			au.clip =  dam_kiem[0];
		else 
			au.clip =  dam_kiem[1];
		au.Play();
	}
	public void yosuke_duoi (){
		count_swing++;
		GameObject bullet2 = Instantiate(skill_thuong, new Vector3(0, -3, 0), Quaternion.identity) as GameObject;
		bullet2.transform.parent = objParrent.transform;
		AudioSource au = GetComponent<AudioSource>();
		if(count_swing % 2== 1)
			au.clip =  dam_kiem[0];
		else 
			au.clip =  dam_kiem[1];
		au.Play();
	}
	
	/// <summary>
	/// Called by name through Invoke one second after a click re-arms the button.
	/// </summary>
	void Enable_box (){
		transform.GetComponent<Collider2D>().enabled = true;
	}
}
