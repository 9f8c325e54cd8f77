using UnityEngine;

public class Locker1 : MonoBehaviour
{

    public Transform[] Poses;

    public GameObject Lock;

    // Start is called before the first frame update
    void Start()
    {
        // Places one Lock at a random entry of Poses, which must not be empty.
        Transform Pose = Poses[Random.Range(0, Poses.Length)];

        Instantiate(Lock, Pose.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
