using UnityEngine;

public class Dont_destroy_obj : MonoBehaviour {
		int count=0;
	// Use this for initialization
		void Awake ()
		{
				// Survives scene loads; reloading a scene that holds it adds another copy.
				DontDestroyOnLoad (this.gameObject);
						
		}

		
}
