/*
 * Spins its object around z at Speed degrees per second, with the step scaled by Time.deltaTime so
 * it keeps pace regardless of frame rate.
 */
using UnityEngine;

public class CandyRotate : MonoBehaviour {
	public float Speed = 100f;

	void Update () {
		transform.Rotate(0,0, Speed * Time.deltaTime);
	}
}
