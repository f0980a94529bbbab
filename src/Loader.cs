/*
 * On start, opens the last recorded level, or build index 1 if none is saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour
{
    private void Start()
    {
        SceneManager.LoadScene(PlayerPrefs.GetInt("LastLevel", 1));
    }
}
