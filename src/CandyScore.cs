/*
 * On start, spawns one prefab picked at random from Candes at this position. The integer form of
 * Random.Range excludes its upper bound, so any index from 0 to Length − 1 can come up.
 */
using UnityEngine;

public class CandyScore : MonoBehaviour {
	public GameObject[] Candes;

	void Start ()
	{
		GameObject candy = Candes[Random.Range(0, Candes.Length)];
		Instantiate(candy, transform.position, Quaternion.identity);
	}
}
