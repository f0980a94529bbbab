/*
 * Speech bubble on a canvas that is given the main camera when enabled; it shows a message and
 * destroys itself after the given lifetime.
 */
using UnityEngine;
using UnityEngine.UI;

public class PasangerPhrase : MonoBehaviour
{
    public Text text;

    private void OnEnable()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
    }

    public void Appear(string message, float lifeTime)
    {
        text.text = message;
        Destroy(gameObject, lifeTime);
    }
}
