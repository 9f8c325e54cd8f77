/*
 * Mirror of SpawnerScript: when playing and IsTwo is set it spawns a random prefab offset by -0.5
 * to 0, clears IsTwo, and two seconds later sets SpawnerScript.IsOne. Spawn keeps rescheduling
 * itself whether or not it spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerScript1 : MonoBehaviour
{
    GameObject SpawnObject;
    public GameObject[] SpawnObjects;
    public static bool IsTwo;
    public float timeMin = 2f;
    /// <summary>
    /// With timeMin and timeMax both 2, the check repeats every 2 seconds unless changed in the
    /// Inspector.
    /// </summary>
    public float timeMax = 2f;

    void Start()
    {
        SpawnObject = SpawnObjects[UnityEngine.Random.Range(0, SpawnObjects.Length)];
        Spawn();

    }

    void Spawn()
    {

        if (GameStateManager.GameState == GameState.Playing && IsTwo)
        {

            SpawnObject = SpawnObjects[UnityEngine.Random.Range(0, SpawnObjects.Length)];
            
            float posYY = UnityEngine.Random.Range(-0.5f, 0);
            
            Instantiate(SpawnObject, transform.position + new Vector3(0, posYY, 0), Quaternion.identity);
            
            IsTwo = false;

            StartCoroutine(Waiting());
        }


        Invoke("Spawn", UnityEngine.Random.Range(timeMin, timeMax));

    }


    IEnumerator Waiting()
    {
        yield return new WaitForSeconds(2f);
        SpawnerScript.IsOne = true;
    }


}
