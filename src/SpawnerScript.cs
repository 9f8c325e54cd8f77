/*
 * Spawns one random prefab, offset upward by a random -0.5 to 1, when the game is playing and the
 * static IsOne flag is set, then clears IsOne and two seconds later sets SpawnerScript1.IsTwo so
 * the two spawners take turns. Spawn reschedules itself after a random timeMin to timeMax delay
 * whether or not it spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerScript : MonoBehaviour
{

    GameObject SpawnObject;
    public GameObject[] SpawnObjects;
    public static bool IsOne = false;
    public float timeMin = 0.5f;
    public float timeMax = 2f;
    
    void Start()
    {
        SpawnObject = SpawnObjects[UnityEngine.Random.Range(0, SpawnObjects.Length)];
        Spawn();
        
    }

    void Spawn()
    {
        if(GameStateManager.GameState == GameState.Playing && IsOne)
        {

            SpawnObject = SpawnObjects[UnityEngine.Random.Range(0, SpawnObjects.Length)];



            float posYY = UnityEngine.Random.Range(-0.5f, 1);

            Instantiate(SpawnObject, transform.position + new Vector3(0, posYY, 0), Quaternion.identity);
            IsOne = false;

            StartCoroutine(Waiting());
        }


        Invoke("Spawn", UnityEngine.Random.Range(timeMin, timeMax));
    }


    IEnumerator Waiting()
    {
        yield return new WaitForSeconds(2f);
        SpawnerScript1.IsTwo = true;

    }

}
