/*
 * Counts elapsed play time in whole seconds and shows it as minutes and seconds with digit
 * sprites. A repeating one-second invoke drives time_count, and the pause and continue methods
 * cancel and restart it. count_time_total is a static total that the result panel reads and
 * zeroes.
 */
using UnityEngine;

public class Time_game : MonoBehaviour {

	int minute;
	int second;
	public GameObject num1,num2,num3,num4;
	public Sprite[] set_num;
	public static int count_time_total;
	// Use this for initialization
	void Start () {
		minute = 0;
		second = 0;
		InvokeRepeating("time_count",1,1);
		count_time_total = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void time_count()
	{
		second ++;
		count_time_total++;
		if(second > 59)
		{
			second = 0;
			minute ++;
		}
		show_time(minute,num1,num2,false);
		show_time(second,num3,num4,true);
	}
	
	void show_time(int value,GameObject n1,GameObject n2,bool check)
	{
		if(value < 10)
		{
			// Seconds under 10 go into the first slot and clear the second, while minutes under 10
			// go into the second slot and clear the first.
			if(check)
			{
				n1.GetComponent<SpriteRenderer>().sprite = set_num[value];
				n2.GetComponent<SpriteRenderer>().sprite = null;
			}
			else
			{
				n2.GetComponent<SpriteRenderer>().sprite = set_num[value];
				n1.GetComponent<SpriteRenderer>().sprite = null;
			}
		}
		else
		{
			// Example: 47 gives tens 4 and ones 7; set_num is indexed by digit, so value must stay
			// below 100.
			int tens = value/10;
			n1.GetComponent<SpriteRenderer>().sprite = set_num[tens];
			int ones = value%10;
			n2.GetComponent<SpriteRenderer>().sprite = set_num[ones]; 
		}
	}
	
	public void pause_count_time()
	{
		CancelInvoke("time_count");
	}
	
	public void pause_count_time_bonus()
	{
		CancelInvoke("time_count");
		// Resets minute and second but not count_time_total; the digits change on the next tick.
		second = 0;
		minute = 0;
	}
	
	public void continue_time()
	{
		InvokeRepeating("time_count",1,1);
	}
}
