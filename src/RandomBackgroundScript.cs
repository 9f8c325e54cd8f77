using UnityEngine;

public class RandomBackgroundScript : MonoBehaviour
{
    public GameObject[] Backgrounds;

    // Start is called before the first frame update
    void Start()
    {
        // Spawns one random background at the prefab's own position. Backgrounds must not be
        // empty.
        GameObject Background = Backgrounds[Random.Range(0, Backgrounds.Length)];

        Instantiate(Background, Background.transform.position, Quaternion.identity);

    } 

    // Update is called once per frame
    void Update()
    {
        
       
    }
}
