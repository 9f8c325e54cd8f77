/*
 * Same unlock as Lock, but it uses Locker1's Animator and sets the "IsMoving2" flag.
 */
using UnityEngine;

public class Lock1 : MonoBehaviour
{
    Animator MyAnime;

    public GameObject EX;
    public GameObject Lo;


    void Start()
    {
        MyAnime = FindObjectOfType<Locker1>().GetComponentInChildren<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Flappy")
        {
            MyAnime.SetBool("IsMoving2", true);
            Destroy(this.Lo);
            Instantiate(EX, this.transform.position, Quaternion.identity);
        }
    }
}
