/*
 * Counts kills and redraws the total as sprite digits, most significant first, the same way
 * Coin_controller draws coins.
 */
using UnityEngine;

public class Count_kill_enemys : MonoBehaviour {
	public GameObject[] Num;
	public Sprite[] images;
	private int[] mod_ = new int[]{1,10,100,1000,10000};
	public int count;
	private int lengt_;
	private int phan_nguyen;
	private int phan_du;
	private int vitri;

	void Start(){
		count = 0;
	}

	public void Count(){
		count += 1;
		// Every slot is blanked before the digits are redrawn; until the first call nothing is
		// written.
		for (int i=0; i<Num.Length; i ++) {      
			Num[i].gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		}

		lengt_ = count.ToString().Length;
		vitri = lengt_;
		phan_du = count;
		for (int i=0; i< lengt_; i++) {
			int j = phan_du/mod_[vitri-1];
			Num[i].GetComponent<SpriteRenderer>().sprite = images[j];
			phan_du = phan_du%mod_[vitri-1];
			vitri -= 1;
		}
	}
}
