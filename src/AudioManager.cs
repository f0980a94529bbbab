/*
 * Publishes one audio source and door clip through a static instance set in Awake.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioSource audioSource;
    public AudioClip door;

    private void Awake()
    {
        instance = this;
    }
}
