/*
 * Draws skid lines from two LineRenderers whose transforms mark the wheels, while the car is not
 * accelerating and is above speed 2. A skid starts on the first such frame, then appends the wheel
 * positions every 0.1 seconds until the condition ends.
 */
using UnityEngine;
using PathCreation;
using PathCreation.Examples;

public class SkidMarks : MonoBehaviour
{
    public LineRenderer left;
    public LineRenderer right;
    private LineRenderer currentLeft, currentRight;
    private Transform leftWheel, rightWheel;

    private bool drawSkid;
    private bool wasDrawing;
    private PlayerController playerController;

    private void Awake()
    {
        playerController = GetComponent<PlayerController>();
        leftWheel = left.transform;
        rightWheel = right.transform;
    }

    // Update is called once per frame
    private void Update()
    {
        if (!playerController.isAccelerating && playerController.currentSpeed > 2f)
        {
            drawSkid = true;
        }
        else
        {
            drawSkid = false;
        }

        // Only the rising edge starts a skid; wasDrawing blocks a second InvokeRepeating while the
        // skid continues.
        if (!wasDrawing && drawSkid)
        {
            BeginSkid();
            wasDrawing = true;
            InvokeRepeating("ContinueSkid", 0, 0.1f);
        }
        else if (!drawSkid)
        {
            CancelInvoke("ContinueSkid");
        }

        if (!drawSkid)
        {
            wasDrawing = false;
        }
    }

    public void BeginSkid()
    {
        // Instantiate copies each renderer with its points so far, then the originals restart from
        // one point at the wheels.
        currentLeft = Instantiate(left);
        currentRight = Instantiate(right);

        left.positionCount = 1;
        left.SetPosition(0, leftWheel.position);

        right.positionCount = 1;
        right.SetPosition(0, rightWheel.position);
    }

    public void ContinueSkid()
    {
        // Grows each line by one point at the current wheel position.
        left.positionCount++;
        left.SetPosition(left.positionCount-1, leftWheel.position);
        right.positionCount++;
        right.SetPosition(right.positionCount-1, rightWheel.position);
    }
}
