/*
 * Destroys any "CandyScore" or "CandyScoreEffect" object entering its trigger, and leaves other
 * tags untouched.
 */
using UnityEngine;

class CandyDestroyerScript1 : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "CandyScore" || col.tag == "CandyScoreEffect") {
			Destroy (col.gameObject);
		}
	}
}
