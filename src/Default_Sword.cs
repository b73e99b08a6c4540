/*
 * Sets the sword sprite: swords[1] in the Tutorial scene, otherwise the index saved as text under
 * "Sword_chose".
 */
using UnityEngine;

public class Default_Sword : MonoBehaviour {
	public Sprite[] swords;

	public void Start(){
		if (Application.loadedLevelName == "Tutorial") {
			GetComponent<SpriteRenderer>().sprite = swords[1];
		}else{
			int rounds = int.Parse(PlayerPrefs.GetString("Sword_chose"));
			GetComponent<SpriteRenderer>().sprite = swords[rounds];
		}
	}
}
