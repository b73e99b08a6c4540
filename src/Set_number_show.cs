using UnityEngine;

/// <summary>
/// Draws a result counter with digit sprites, leading digit first in Num[0].
/// </summary>
public class Set_number_show : MonoBehaviour {
	public GameObject[] Num;
	public Sprite[] images;

	public void set_num(int value) {
		string digits = value.ToString();
		for (int i = 0; i < Num.Length; i++) {
			Num[i].GetComponent<SpriteRenderer>().sprite = i < digits.Length ? images[digits[i] - '0'] : null;
		}
	}

	public void set_num_bonus(int value) {
		set_num(value);
	}
}
