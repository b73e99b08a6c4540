/*
 * Behaviour whose Start hook runs no code, so it adds no runtime logic.
 */
using UnityEngine;

public class BGM_1 : MonoBehaviour {
	void Start () {

	}

}
