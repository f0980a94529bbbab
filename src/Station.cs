/*
 * When first reached with a passenger assigned, calls that passenger to the player, shows its
 * message, sends it on to the next station's spawn point, then deactivates.
 */
using UnityEngine;

public class Station : MonoBehaviour
{
    public bool isActive = true;
    public Station nextStation;
    public GameObject pasanger;
    [SerializeField]
    private Transform spawnPoint;

    public void SpawnPasanger()
    {
        if(isActive)
        {
            if(pasanger != null)
            {
                pasanger.GetComponent<Pasanger>().GoToPlayer();
                // Shows the rider's start message, if it has one.
                pasanger.GetComponent<Pasanger>().ActivatePasanger();
                // Needs nextStation set whenever a passenger is assigned.
                pasanger.GetComponent<Pasanger>().destination = nextStation.spawnPoint.transform;
                isActive = false;
            }
        }
    }
}
