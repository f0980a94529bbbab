/*
 * On its first collision, stops path following, knocks the body away along the contact normal,
 * spins it, spawns an optional effect, then removes itself so it fires only once.
 */
using UnityEngine;
using PathCreation.Examples;

public class DisableFollowerOnCrash : MonoBehaviour
{
    public GameObject collisionEffect;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        GetComponent<PathFollower>().enabled = false;
        GetComponent<Rigidbody2D>().AddForce(collision.GetContact(0).normal * 20);
        // Integer Random.Range excludes the upper bound, so the torque is 40 to 49.
        GetComponent<Rigidbody2D>().AddTorque(Random.Range(40, 50));

        if(collisionEffect != null)
        {
            Instantiate(collisionEffect, collision.GetContact(0).point, Quaternion.identity);
        }

        Destroy(this);
    }
}
