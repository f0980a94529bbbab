/*
 * Serves random phrases from an inspector list through a static instance; an empty list makes
 * index 0 out of range.
 */
using UnityEngine;

public class PhrasesManager : MonoBehaviour
{
    public static PhrasesManager instance;
    public string[] phrases;

    private void Awake()
    {
        instance = this;
    }

    public string GetPhrase()
    {
        return phrases[Random.Range(0, phrases.Length)];
    }
}
