/*
 * Keeps the sword inventory in a comma-separated text file under persistentDataPath. Entry 0 is
 * the 1-based number of the applied sword, and later entries are the numbers of owned swords.
 * Start creates the file with sword 1 applied and owned if it is missing, loads it into luu,
 * refreshes every sword button and copies the applied sword's stats into PlayerPrefs.
 */
using UnityEngine;
using System;
using System.IO;

public class Kho_do : MonoBehaviour {
		public int count=0;
		public GameObject[] swords;
		/// <summary>
		/// Holds at most 15 entries; read_file drops anything past that.
		/// </summary>
		public string [] luu= new string[15];
	// Use this for initialization
	void Start () {
		string filePath1=Application.persistentDataPath + "/sword_save.txt";
		if (!File.Exists (filePath1)) {
				write_file ();
				read_file ();
				setActive_Button ();
				setup_sword ();
			
		} else {
				read_file ();
				setActive_Button ();
				setup_sword ();
		}
		
}

		void write_file ()
		{
				string filePath=Application.persistentDataPath + "/sword_save.txt";
				StreamWriter sw= new StreamWriter (filePath);
		
				sw.Write ("1,1,");
				sw.Close ();
				
		}

		void read_file ()
		{
				string filePath=Application.persistentDataPath + "/sword_save.txt";
				StreamReader sr= new StreamReader (filePath);
				string line=sr.ReadLine ();
				// "1,1," splits into "1", "1" and an empty string, so luu[0]="1", luu[1]="1",
				// luu[2]="" and count ends at 2.
				string[] temp=line.Split (new char[]{','});
				for (int i=0; i<temp.Length; i++) {
						if (luu.Length > i) {
								luu [i] = temp [i];
								count=i;
						}
				}
				sr.Close ();
	
		}
	
		
		
		
		public void setActive_Button ()
		{
			
				for (int s=0; s<swords.Length; s++) {
			
						// Every sword is first reset to its buy state, then owned ones switch to
						// equip and the applied one to apply.
						swords [s].GetComponent<Btn_Buy_Properties> ().BuyShow ();
				}
		
				for (int t=1; t<luu.Length; t++) {
			
						if (luu [t] != string.Empty) {
								int next_value = int.Parse (luu [t]);
								// Sword number n maps to swords[n - 1].
								swords [next_value - 1].gameObject.GetComponent<Btn_Buy_Properties> ().EquipShow ();	
				
						}
			
				}
				int ap = int.Parse (luu [0]);
				swords [ap - 1].gameObject.GetComponent<Btn_Buy_Properties> ().applyShow ();
		}
		
		public void re_write_apply (string value_of)
		{

					string filePath = Application.persistentDataPath + "/sword_save.txt";
						StreamWriter sw = new StreamWriter (filePath);
				
						luu [0] = value_of;
		
						// Rewrites the whole file, skipping empty entries; each entry is followed
						// by a comma.
						for (int j=0; j<luu.Length; j++) {
								
								if (luu [j] != string.Empty)
										sw.Write (luu [j] + ",");
						}
			
						sw.Close ();
			
		}
		public void re_write_new_sword (string name_new)
		{
				string filePath = Application.persistentDataPath + "/sword_save.txt";
				StreamWriter sw = new StreamWriter (filePath);
				for (int i=0; i<luu.Length; i++) {
						// Stores the new sword in the first empty slot; if none is empty, the file
						// is rewritten unchanged.
						if(luu[i]==string.Empty)
						{
								luu[i]=name_new;
								break;
						}
				}
				for (int j=0; j<luu.Length; j++) {
								
						if (luu [j] != string.Empty)
								sw.Write (luu [j] + ",");
				}
			
			
				sw.Close ();
				
		}
public void setup_sword()
{
  // Uses the applied sword in luu[0]; luu[0]="2" stores the stats of swords[1].
  int id=int.Parse(luu[0]);
	PlayerPrefs.SetString("Sword_chose",luu[0]);
	PlayerPrefs.SetInt("Dame",swords[id-1].gameObject.GetComponent<Btn_Buy_Properties>().Dame);
	PlayerPrefs.SetFloat("Speed",swords[id-1].gameObject.GetComponent<Btn_Buy_Properties>().speed);
	PlayerPrefs.SetFloat("Defen",swords[id-1].gameObject.GetComponent<Btn_Buy_Properties>().defen);
	PlayerPrefs.SetFloat("cir",swords[id-1].gameObject.GetComponent<Btn_Buy_Properties>().cir);
	PlayerPrefs.Save();
	
}

}
