/*
 * Clicking the object named "box" raises count, capped at 4, plays its sound and locks its
 * collider for 3 s. Any click then shows only the child of "Ending" whose name matches count.
 */
using UnityEngine;
using System.Collections;

public class hien_ht : MonoBehaviour {
    public int count;
    public GameObject Ending;
	// Use this for initialization
	void Start () {
        count = 0;
        Ending = GameObject.Find("Ending");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        if (name == "box")
        {
            count++;
            // For example, a fifth click still leaves count at 4, so the child "4" stays shown.
            if (count >= 4)
            {
                count = 4;
            }
            GetComponent<Collider2D>().enabled = false;
            GetComponent<AudioSource>().Play();
            StartCoroutine(chamtre()); 
        }
        // Runs on every click, box or not; children of "Ending" whose names match no count value
        // are hidden.
        foreach (Transform child in Ending.transform)
        {
            if (child.name == count.ToString())
            {
                child.transform.gameObject.SetActive(true);
            }
            else
            {
                child.transform.gameObject.SetActive(false);
            }
        }
       
    }
    IEnumerator chamtre()
    {
        yield return new WaitForSeconds(3);
        GetComponent<Collider2D>().enabled = true;
    }
}
