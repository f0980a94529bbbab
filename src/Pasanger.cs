/*
 * Passenger that walks toward movePoint each physics step. A station points it at the player;
 * boarding hides it and retargets it to the next station; PlayerController later reactivates it at
 * the car, where it pays and speaks. Boarding and payment also push the UI progress bars.
 */
using UnityEngine;

public class Pasanger : MonoBehaviour
{
    [HideInInspector]
    public string startReplica;
    [HideInInspector]
    public string endReplica;
    public Sprite[] sprites;
    public int money;
    public GameObject moneyEffect;
    /// <summary>
    /// Set by Station to the next station's spawn point and used as movePoint after boarding.
    /// </summary>
    [HideInInspector]
    public Transform destination;

    private PlayerController player;
    private Rigidbody2D myRB2D;

    [SerializeField]
    private Transform movePoint;

    private bool alreadyDrived;

    private void Awake()
    {
        myRB2D = GetComponent<Rigidbody2D>();
        player = FindObjectOfType<PlayerController>();
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.rotation = Quaternion.identity;

        GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
    }

    private void FixedUpdate()
    {
        // Moves one unit per second toward movePoint; at the point itself the normalized offset is
        // zero, so it stays put.
        myRB2D.MovePosition(transform.position + (movePoint.position - transform.position).normalized * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // Boards only once, even if it touches the car again after being set down.
            if (alreadyDrived)
                return;

            alreadyDrived = true;

            player.pasanger = this.gameObject;
            player.GoFromStation();

            movePoint = destination;
            UIManager.instance.progressBars.UpdateBars(1, 0);
            AudioManager.instance.audioSource.PlayOneShot(AudioManager.instance.door);

            // Hidden while riding; the player keeps the reference in its pasanger field.
            gameObject.SetActive(false);
        }
    }
    
    public void SayEndReplica()
    {
        endReplica = PhrasesManager.instance.GetPhrase();

        // The phrase is picked now, but the bubble appears 0.3 seconds later.
        Invoke("InstantiateEndReplica", 0.3f);
    }

    private void InstantiateEndReplica()
    {
        GameObject m = Instantiate(UIManager.instance.messagePrefab, transform.position, Quaternion.identity);
        
        m.GetComponent<PasangerPhrase>().Appear(endReplica, 2f);
        // Parenting makes the bubble move with the passenger.
        m.transform.SetParent(transform);
    }

    public void GoToPlayer()
    {
        movePoint = player.transform;
    }

    public void ActivatePasanger()
    {
        if(startReplica != "")
        {
            UIManager.instance.StartReplicaActivate(startReplica);
        }
    }

    public void Pay()
    {
        // Adds one delivery to the done bar, credits the fare to the run money and shows a
        // floating "+money" label.
        UIManager.instance.progressBars.UpdateBars(0, 1);
        GameManager.instance.AddMoney(money);
        Instantiate(moneyEffect, transform.position, Quaternion.identity).GetComponent<UIPickUpMessage>().UpdateInfo(money);
    }
}
