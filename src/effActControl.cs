using UnityEngine;

public class effActControl : MonoBehaviour {
	public GameObject[] effArray;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only clears references; the objects stay alive and the array length is unchanged.
	/// </summary>
	public void resetArr() {
		for (int i = 0; i < effArray.Length; i++) {
			effArray[i] = null;
		}
	}
}
