/*
 * Shows the saved coin total as sprite digits, reading "Coin" in the GameStart and Game scenes and
 * "Coin_1" in their yamada versions.
 */
using UnityEngine;

public class Coin_controller : MonoBehaviour {
	public GameObject[] Num;
	public Sprite[] images;
	private int[] mod_ = new int[]{1,10,100,1000,10000};
	private int coin;
	private int coin1;
	private int lengt_;
	private int phan_nguyen;
	private int phan_du;
	private int vitri;

	public void Start(){
		if(Application.loadedLevelName == "GameStart" || Application.loadedLevelName == "Game"){
			coin = PlayerPrefs.GetInt("Coin");
			// Capped at 99999 because mod_ only holds place values up to 10000, five digits.
			if(coin > 99999){
				coin = 99999;
			}
			for (int i=0; i<Num.Length; i ++) {      
				Num[i].gameObject.GetComponent<SpriteRenderer> ().sprite = null;
			}
			
			lengt_ = coin.ToString().Length;
			vitri = lengt_;
			phan_du = coin;
			// Writes digits from the most significant into Num[0] onward: for 305, vitri runs 3,
			// 2, 1, giving 305/100 = 3 remainder 5, then 5/10 = 0, then 5/1 = 5, so Num[0..2] show
			// images[3], images[0], images[5].
			for (int i=0; i< lengt_; i++) {
				int j = phan_du/mod_[vitri-1];
				Num[i].GetComponent<SpriteRenderer>().sprite = images[j];
				phan_du = phan_du%mod_[vitri-1];
				vitri -= 1;
			}
		}

		if(Application.loadedLevelName == "GameStart_yamada" || Application.loadedLevelName == "Game_yamada"){
			coin1 = PlayerPrefs.GetInt("Coin_1");
			if(coin1 > 99999){
				coin1 = 99999;
			}
			for (int i=0; i<Num.Length; i ++) {      
				Num[i].gameObject.GetComponent<SpriteRenderer> ().sprite = null;
			}
			
			lengt_ = coin1.ToString().Length;
			vitri = lengt_;
			phan_du = coin1;
			for (int i=0; i< lengt_; i++) {
				int j = phan_du/mod_[vitri-1];
				Num[i].GetComponent<SpriteRenderer>().sprite = images[j];
				phan_du = phan_du%mod_[vitri-1];
				vitri -= 1;
			}
		}

	}
}
