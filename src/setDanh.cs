using UnityEngine;

public class setDanh : MonoBehaviour {
		// Use this for initialization
		void Start () {
				Invoke ("enlbleBox", 1f);
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		/// <summary>
		/// If the collider starts off, it takes hits only from one second after Start.
		/// </summary>
		void enlbleBox(){
				this.GetComponent<BoxCollider2D>().enabled = true;
		}
}
