/*
 * Moves its object up and down between y2 and y1 by Speed units each frame, so its pace depends on
 * frame rate. Reaching or passing either bound flips the sign of Speed.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public float Speed = 0.05f;
	public float y1 = 5.53f;
	public float y2 = -3.85f;

	void Update () 
	{
		transform.position = new Vector3 (transform.position.x, transform.position.y + Speed, transform.position.z);
		if (transform.position.y >= y1) {
			Speed = -1.0f * Speed;
		}
		if (transform.position.y <= y2) {
			Speed = -1.0f * Speed;
		}
	}
}
