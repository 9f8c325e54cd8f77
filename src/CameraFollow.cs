/*
 * Keeps the camera tracking the player horizontally, 0.5 units ahead in x, with y pinned at 0 and
 * z kept from its starting value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraFollow : MonoBehaviour
{
	
	private float cameraZ;
	public Transform Player;

	
	void Start ()
	{
		cameraZ = transform.position.z;
	}


	void Update ()
	{
		transform.position = new Vector3 (Player.position.x + 0.5f, 0f, cameraZ);
	}
}
