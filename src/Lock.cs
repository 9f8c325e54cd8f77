/*
 * Unlocks when the "Flappy"-tagged collider enters this trigger: it sets "IsMoving" on the
 * Animator under the scene's Locker, destroys Lo and spawns EX here. The Animator lookup runs
 * once, in Start.
 */
using UnityEngine;

public class Lock : MonoBehaviour
{
    Animator MyAnime;

    public Animator an;

    public GameObject EX;
    public GameObject Lo;
    // Start is called before the first frame update
    void Start()
    {
        MyAnime = FindObjectOfType<Locker>().GetComponentInChildren<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "Flappy")
        {
            MyAnime.SetBool("IsMoving", true);
            Destroy(this.Lo);
            Instantiate(EX, this.transform.position, Quaternion.identity);
        }
    }
}
