/*
 * On contact with the character, spawns skill_ani at the character's x and a fixed height of
 * -0.44, shifted two units right for yamada; des destroys this object.
 */
using UnityEngine;

public class Skill_dog_animation : MonoBehaviour {

	public GameObject skill_ani;
	private GameObject character;
	// Use this for initialization
	void Start () {
		character = GameObject.FindGameObjectWithTag("Character");
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Character")
		{
			// The position comes from the character found by tag in Start, not from the colliding
			// object.
			if(character.name =="Character")
			{
				Instantiate(skill_ani,new Vector3(character.transform.position.x,-0.44f,0),Quaternion.identity);
			}
			else if(character.name =="yamada")
			{
				Instantiate(skill_ani,new Vector3(character.transform.position.x,-0.44f,0) + new Vector3(2f,0f,0),Quaternion.identity);
			}
		}
	}
	void des()
	{
		Destroy(this.gameObject);
	}
}
