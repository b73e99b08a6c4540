/*
 * Plays alternating sound effects for a boss. The attack and hurt clips each cycle through two
 * entries, and all of them play only when the in-game sound setting is on.
 */
using UnityEngine;

public class boss_audio : MonoBehaviour {
	int count;
	int count2;
	public AudioClip[] auc_attack;
	public AudioClip[] auc_thuong;
	public AudioClip auc_die;

	// Use this for initialization
	void Start () {
		audio_at();

	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Attack" && btn_MusicAndSound_ingame.is_sound==1){
			// Odd counts pick entry 0 and even counts pick entry 1. Play is skipped while a clip
			// is already playing.
			count2++;
			AudioSource aus = GetComponent<AudioSource>();
			if (count2%2==1)
			{
				aus.clip = auc_thuong[0];
				if(!aus.isPlaying) aus.Play();
			}
			else
			{
				aus.clip = auc_thuong[1];
				if(!aus.isPlaying) aus.Play();
			}
		}
	}

	public void audio_at(){
		count++;
		AudioSource aus = GetComponent<AudioSource>();
		if (count%2==1)
		{
			aus.clip = auc_attack[0];
		}
		else
		{
			aus.clip = auc_attack[1];
		}
		if(btn_MusicAndSound_ingame.is_sound==1&& !aus.isPlaying) aus.Play();
	}


	public void audio_die(){
		AudioSource aus = GetComponent<AudioSource>();
		aus.clip = auc_die;
		if(btn_MusicAndSound_ingame.is_sound==1&& !aus.isPlaying)aus.Play();
	}

}
