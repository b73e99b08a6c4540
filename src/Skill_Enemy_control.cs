/*
 * Enemy skill projectile that scales its damage to the level, flies to the character's x position
 * and destroys itself on contact with the character.
 */
using UnityEngine;

public class Skill_Enemy_control : MonoBehaviour {

	public float dame;
	public float speed;
	public AudioClip attack;
	public GameObject cc;
	public bool isBoss;
	int count;
	public GameObject character;
	
	// Use this for initialization
	void Start () {
		character = GameObject.FindGameObjectWithTag("Character");
		if(Application.loadedLevelName == "Game")
		{
			// Example: base 10, level 3 and saved Defen 4 give 10 + 6 - 4 = 12; nothing here
			// clamps the result.
			dame = dame + Choose_act.levelStart *2 - PlayerPrefs.GetFloat("Defen");
		}
		else if(Application.loadedLevelName == "Game_yamada")
		{
			dame = dame + Choose_act.levelStart_yamada *2 - PlayerPrefs.GetFloat("Defen");
		}
		// Runs after the level scaling, so the Tutorial scene always ends with zero damage.
		if(Application.loadedLevelName == "Tutorial")
		{
			dame = 0f;
		}
		if(character != null)
		{
			if(character.name == "yamada")
			{
				// Moves along y 0 to the character's x over speed seconds, one unit further right
				// for yamada.
				iTween.MoveTo(this.gameObject,new Vector3(character.transform.position.x,0,0) + new Vector3(1,0,0),speed);
			}
			else
			{
				iTween.MoveTo(this.gameObject,new Vector3(character.transform.position.x,0,0),speed);
			}
		}
		
		// Non-boss skills play attack on a spawned cc object, which is destroyed after two
		// seconds.
		if(!isBoss)
		{
			GameObject sound = Instantiate(cc,transform.position, Quaternion.identity) as GameObject;
			sound.GetComponent<AudioSource>().clip = attack;
			sound.GetComponent<AudioSource>().Play();
			Destroy(sound,2f);
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag =="Character")
		{
			Destroy(this.gameObject);
		}
	}
}
