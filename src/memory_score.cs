/*
 * Keeps 50 score strings in a comma-separated text file under the persistent data path; on start
 * it creates the file from the current array if absent, then reads it back by position, turning
 * empty slots into "0".
 */
using UnityEngine;
using System;
using System.IO;


public class memory_score : MonoBehaviour {
	public string file_read;
	public string[] score = new string[50];
	// Use this for initialization
	
	void Start () {
		string filepath = Application.persistentDataPath + "/save_file.txt";
		if(!File.Exists(filepath)){
			write_file ();
			read_file();
		}else{
			read_file();	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void write_file(){
		String filepath = Application.persistentDataPath+"/save_file.txt";
		if (File.Exists (filepath)) {
			File.Delete(filepath);
		}
		StreamWriter sw = new StreamWriter (filepath);
		for (int i=0; i<score.Length; i++) {
			// Every slot is followed by a comma, so 50 slots read back as 51 fields, the last one
			// empty and skipped.
			sw.Write (score[i]+",");
		}

		sw.Close ();
	}
	void read_file(){
		string filepath = Application.persistentDataPath+"/save_file.txt";
		StreamReader sr = new StreamReader (filepath);
		file_read  = sr.ReadLine ();
		if (!String.IsNullOrEmpty(file_read)) { 
			string[] delimitedtext = file_read.Split(',');
			for(int i=0;i<delimitedtext.Length;i++){
				if(!String.IsNullOrEmpty(delimitedtext[i]))
				{
				score[i]=delimitedtext[i];
				}
			}
				
			}
		for (int i=0; i<score.Length; i++) {
			if(score[i]==string.Empty)
			{score[i]="0";}
		}
		sr.Close ();
	}
}
