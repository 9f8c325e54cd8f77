using UnityEngine;

public class Eye : MonoBehaviour {

	public Transform reference;
	private Transform Target;
	private Vector3 center;
	public float factor = 0.1f; 
	public float limit = 0.5f;

	// Use this for initialization
	void Start()
	{
		// The rest position is captured once; moving the eye's parent later won't shift this
		// center.
		center = transform.position;
		Target = FindObjectOfType<FlappyScript>().transform;
	}

	// Update is called once per frame
	void Update()
	{
		// z is taken from the reference so only the 2D offset in x and y sets the look direction.
		Vector3 v = Target.position;
		v.z = reference.position.z;
		Vector3 d = (v - reference.position) * factor;
		// Example: an offset of (10,0) times 0.1 is 1, clamped to 0.5 so the pupil stays within
		// its socket.
		d = Vector3.ClampMagnitude(d, limit);
		transform.position = center + d;
	}
}
