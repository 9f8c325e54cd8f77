/*
 * Removes candy objects entering this trigger. A "CandyDie" collider takes its parent object with
 * it, while "CandyScore" and "CandyScoreEffect" colliders are destroyed on their own.
 */
using UnityEngine;

class CandyDestroyerScript : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "CandyDie") {
			Destroy (col.gameObject.transform.parent.gameObject);
		} else if (col.tag == "CandyScore" || col.tag == "CandyScoreEffect") {
			Destroy (col.gameObject);
		}
	}
}
