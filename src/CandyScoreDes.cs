/*
 * Destroys only objects tagged "CandyScore" that enter its trigger, so other tags pass through
 * unchanged.
 */
using UnityEngine;

public class CandyScoreDes : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		if (col.tag == "CandyScore") {
			Destroy (col.gameObject);
		}
	}
}
