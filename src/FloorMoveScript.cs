/*
 * Scrolls the floor left at one unit per second and snaps it back to x = 0 once it passes -3.9, so
 * a repeating floor texture seems to move without end.
 */
using UnityEngine;

public class FloorMoveScript : MonoBehaviour
{
    void Start()
    {

    }


    void Update()
    {
        if (transform.localPosition.x < -3.9)
        {
            transform.localPosition = new Vector3(0, this.transform.localPosition.y, this.transform.localPosition.z);
        }

        transform.Translate(-Time.deltaTime, 0, 0);
    }
}
