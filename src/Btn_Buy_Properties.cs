using UnityEngine;

/// <summary>
/// Stats and price of one shop sword, plus the buttons shown for its state.
/// </summary>
public class Btn_Buy_Properties : MonoBehaviour {
	//gia tri
	public int value;
	//chi số dame
	public int Dame;
	//chi số toc độ đánh
	public float speed;
	//chi số tầm đánh
	public float cir;
	//chỉ số phòng thủ
	public float defen;
	//tên kiếm game
	public string name_sword;
	//object nút mua
	public GameObject BtnBuy;
	//object nút trang bị
	public GameObject BtnQuip;
	//object nút áp dụng
	public GameObject BtnApply;
	//object nút mờ
	public GameObject btnMo;
	//tên object
	public void Start () {
		// The GameObject name is the key Btn_Buy uses to find this sword.
		name_sword = name;
	}
	//hiện khi chưa mua
	public void BuyShow() {
		BtnBuy.SetActive(true);
		BtnQuip.SetActive(false);
		BtnApply.SetActive(false);
        if(Application.loadedLevelName == "Game"  || Application.loadedLevelName == "GameStart")
        {
            // With a price of 200, 200 coins are enough; with fewer, Buy is disabled and btnMo is
            // shown.
            if(value <= PlayerPrefs.GetInt("Coin"))
            {
                BtnBuy.GetComponent<BoxCollider2D>().enabled = true;
                btnMo.SetActive(false);
            }
            else
            {
                BtnBuy.GetComponent<BoxCollider2D>().enabled = false;
                btnMo.SetActive(true);
            }  
        }
        else if(Application.loadedLevelName == "Game_yamada" || Application.loadedLevelName == "GameStart_yamada")
        {
            if(value <= PlayerPrefs.GetInt("Coin_1")){
                BtnBuy.GetComponent<BoxCollider2D>().enabled = true;
                btnMo.SetActive(false);
            }
            else{
                BtnBuy.GetComponent<BoxCollider2D>().enabled = false;
                btnMo.SetActive(true);
            }  
        }

	}
	//hiện khi đã mua
	public void EquipShow() {
		BtnBuy.SetActive(false);
		BtnQuip.SetActive(true);
		BtnApply.SetActive(false);

	}
	//hiện khi trang bị kiếm dùng trong game
	public void applyShow() {
		// An equipped sword shows both the equip and apply buttons.
		BtnBuy.SetActive(false);
		BtnQuip.SetActive(true);
		BtnApply.SetActive(true);
	}
}
