using UnityEngine;

public class Locker : MonoBehaviour
{

    public Transform[] Poses;

    public GameObject Lock;

    // Start is called before the first frame update
    void Start()
    {
        // The integer Random.Range excludes the max, so any index 0..Length-1 can be picked. Poses
        // must not be empty.
        Transform Pose = Poses[Random.Range(0, Poses.Length)];

        Instantiate(Lock, Pose.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
