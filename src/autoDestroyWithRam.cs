using UnityEngine;

public class autoDestroyWithRam : MonoBehaviour {

	void Start () {
		// systemMemorySize is in megabytes. The object is removed on devices reporting under 1600
		// MB.
		if(SystemInfo.systemMemorySize<1600){
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
