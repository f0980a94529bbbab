/*
 * Drives the player car along a path. The state picks a target speed each frame, which is eased
 * into currentSpeed and copied to the PathFollower; engine pitch and brake lights follow it.
 * Stations stop the car and trade passengers on timers, the finish raises a win, and the first
 * collision raises a loss until Continue resets it.
 */
using UnityEngine;
using PathCreation;
using PathCreation.Examples;

public class PlayerController : MonoBehaviour
{
    [SerializeField]
    private float maxSpeed = 6, minSpeed = 1;
    [SerializeField, Range(0, 1)]
    private float acceleration = 0.2f;

    [System.Serializable]
    public enum State { accelerate, decelerate, stop }
    /// <summary>
    /// accelerate eases toward maxSpeed, decelerate eases toward minSpeed, and stop forces the
    /// speed to 0.
    /// </summary>
    public State state;
    public GameObject breakLights;
    public GameObject pasanger;
    public AudioSource audioSource;
    public Collider2D carCollider;

    [HideInInspector]
    public float currentSpeed;
    [HideInInspector]
    public bool isAccelerating;

    private PathFollower pathFollower;
    private bool crashed;

    private void Awake()
    {
        pathFollower = GetComponent<PathFollower>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        pathFollower.speed = minSpeed;
    }

    // Update is called once per frame
    private void Update()
    {
        Movement();
        // Maps speed to pitch: with the defaults 6 and 1, speed 0 gives 0.2 and speed 5 gives 1.0.
        audioSource.pitch = currentSpeed / (maxSpeed - minSpeed) * 0.8f + 0.2f;
    }

    private void Movement()
    {
        switch (state)
        {
            case State.accelerate:
                // Each frame closes a fixed fraction of the gap, e.g. from 1 toward 6 at 0.2 it
                // reaches 2, then 2.8.
                currentSpeed = Mathf.Lerp(currentSpeed, maxSpeed, acceleration);
                breakLights.SetActive(false);
                break;
            case State.decelerate:
                currentSpeed = Mathf.Lerp(currentSpeed, minSpeed, acceleration);
                breakLights.SetActive(true);
                break;
            case State.stop:
                currentSpeed = 0;
                breakLights.SetActive(true);
                break;

        }

        pathFollower.speed = currentSpeed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Station" && collision.GetComponent<Station>().isActive)
        {
            state = State.stop;
            
            collision.GetComponent<Station>().SpawnPasanger();

            // Checks the rider already aboard; the new passenger boards only when its own trigger
            // hits the car. The rider exits after 0.5 seconds and the car leaves after 0.8.
            if (pasanger != null)
            {
                Invoke("PasangerExit", 0.5f);
                Invoke("GoFromStation", 0.8f);
            }
        }

        if(collision.tag == "Finish")
        {
            collision.GetComponent<AudioSource>().Play();
            GameManager.instance.PlayerWon();
        }
    }

    private void PasangerExit()
    {
        // Sets the rider down at the car before reactivating it, so it reappears here and walks on
        // to its destination.
        pasanger.transform.position = transform.position;
        pasanger.GetComponent<Pasanger>().SayEndReplica();
        pasanger.GetComponent<Pasanger>().Pay();
        pasanger.SetActive(true);
        pasanger = null;
    }

    public void GoFromStation()
    {
        if (isAccelerating)
        {
            state = State.accelerate;
        }
        else
        {
            state = State.decelerate;
        }
    }

    public void HandleAccelerationInout(bool value)
    {
        isAccelerating = value;

        // At a station the input is only recorded; GoFromStation applies it when the car leaves.
        if (state == State.stop) return;

        if(isAccelerating)
        {
            state = State.accelerate;
        }
        else
        {
            state = State.decelerate;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The first hit counts as a loss; later bumps of the crashed car don't, until Continue.
        if (crashed) return;
        crashed = true;
        GameManager.instance.PlayerLost();
    }

    public void StartMove()
    {
        isAccelerating = true;
        state = State.decelerate;
        UIManager.instance.HideMenu();
    }

    public void Continue()
    {
        pathFollower.enabled = true;
        pathFollower.speed = minSpeed;
        crashed = false;
        // With the collider off for 3 seconds, no collision can register right after resuming.
        carCollider.enabled = false;
        Invoke("EnableCarCollider", 3f);
    }

    private void EnableCarCollider()
    {
        carCollider.enabled = true;
    }
}
