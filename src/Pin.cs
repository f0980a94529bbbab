/*
 * On player contact, plays its animation and sound, removes this script so it cannot trigger
 * again, and destroys the object one second later.
 */
using UnityEngine;

public class Pin : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            GetComponent<Animator>().SetTrigger("Activate");
            GetComponent<AudioSource>().Play();
            Destroy(gameObject, 1f);

            Destroy(this);
        }
    }
}
