/*
 * Destroys the parent object of anything entering its trigger, so entering colliders need a
 * parent.
 */
using UnityEngine;

public class DestroyOnEnter : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(collision.transform.parent.gameObject);
    }
}
