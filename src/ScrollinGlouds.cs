/*
 * Treats the child transforms as a ring of background tiles. When the camera gets within viewzone
 * of the rightmost tile, the leftmost tile moves to BackGroundSize past it, and moving left does
 * the reverse, so a few tiles cover endless scrolling.
 */
using UnityEngine;

public class ScrollinGlouds : MonoBehaviour
{
    public float BackGroundSize;

    private Transform cameraTransform;
    private Transform[] layers;
    private int rightIndex;
    private int leftIndex;
    private float viewzone = 10;
    // Start is called before the first frame update
    void Start()
    {
        cameraTransform = Camera.main.transform;
        layers = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            layers[i] = transform.GetChild(i);
        }
        leftIndex = 0;
        // The children are expected in left-to-right order, so the first is the left end and the
        // last is the right end.
        rightIndex = layers.Length - 1;
    }

    // Update is called once per frame
    void Update()
    {
        // For example, with three tiles at 0, 20 and 40 and a size of 20, the camera passing x =
        // 30 moves tile 0 to 60; the right end index becomes 0 and the left end index becomes 1.
        if (cameraTransform.position.x > layers[rightIndex].transform.position.x - viewzone)
        {
            RightScroll();
        }
        if (cameraTransform.position.x < layers[leftIndex].transform.position.x + viewzone)
        {
            LeftScroll();
        }
    }

    private void LeftScroll()
    {
        // Building the position from Vector3.right sets the moved tile's y and z to 0.
        layers[rightIndex].position = Vector3.right * (layers[leftIndex].position.x - BackGroundSize);
        leftIndex = rightIndex;
        rightIndex--;
        if (rightIndex < 0)
        {
            rightIndex = layers.Length - 1;
        }
    }

    private void RightScroll()
    {
        layers[leftIndex].position = Vector3.right * (layers[rightIndex].position.x + BackGroundSize);
        rightIndex = leftIndex;
        leftIndex++;
        if (leftIndex == layers.Length)
        {
            leftIndex = 0;
        }
    }
}
