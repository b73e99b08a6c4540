/*
 * Drives a tutorial hit counter: two digit sprites, per-number animation objects and an on/off
 * switch for the Animator.
 */
using UnityEngine;

public class Tutorial_countHit : MonoBehaviour {
		public Sprite[] num;
		public GameObject num_1;
		public GameObject num_2;
		public GameObject[] numberAni;
	void Start ()
		{

		}

		public void setCount (int num1, int num2)
		{
				// Each argument indexes num directly, so it must be 0 to num.Length − 1;
				// setCount(1, 2) shows num[1] then num[2].
				num_1.GetComponent<SpriteRenderer> ().sprite = num [num1];
				num_2.GetComponent<SpriteRenderer> ().sprite = num [num2];
		}
		public void numberAcvt(int value)
		{
				// Only activates; objects shown earlier stay active.
				numberAni[value].SetActive(true);
		}
		public void stopAni ()
		{	
				this.GetComponent<Animator>().enabled=false;
		}
		public void playAni()
		{
				this.GetComponent<Animator>().enabled=true;
		}
		public void setatv()
		{
				transform.parent.gameObject.SetActive(false);
		}
}
