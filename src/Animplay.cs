/*
 * Each frame, an object within 0.01 of x = 0 is pinned at x 0 and z -0.4 with the Animator bool
 * isnow set false. Anywhere else it moves to z -0.2 with isnow set true.
 */
using UnityEngine;

public class Animplay : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (transform.position.x<0.01) {
			if (transform.position.x>-0.01) {
				transform.position=new Vector3(0,transform.position.y,-0.4f);
				GetComponent<Animator>().SetBool("isnow",false);
				GetComponent<Animator>().enabled=true;
				return;
			}
		}

		transform.position=new Vector3(transform.position.x,transform.position.y,-0.2f);
		GetComponent<Animator> ().SetBool ("isnow", true);

	}
}
