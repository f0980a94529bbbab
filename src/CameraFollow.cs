/*
 * Eases the camera toward a target each frame and stops following when the static win or loss
 * event fires; other code can set follow back to true.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public float smoothness = 0.1f;
    private Vector3 offset = new Vector3(0, 0, -10f);
    [HideInInspector]
    public bool follow = true;

    private void OnEnable()
    {
        GameManager.PlayerLostEvent += StopFollow;
        GameManager.PlayerWonEvent += StopFollow;
    }

    private void OnDisable()
    {
        GameManager.PlayerLostEvent -= StopFollow;
        GameManager.PlayerWonEvent -= StopFollow;
    }

    private void Start()
    {
        follow = true;
    }

    private void LateUpdate()
    {
        if (follow)
        {
            // LateUpdate runs after all Update calls, so the target has already moved; each frame
            // covers 10% of the remaining gap at smoothness 0.1, e.g. 10 units away becomes 9.
            transform.position = Vector3.Lerp(transform.position, target.position + offset, smoothness);
        }
    }

    private void StopFollow()
    {
        follow = false;
    }
}
