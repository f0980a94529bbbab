/*
 * Loads scenes by build index, either given directly or taken from GameManager's current or next
 * level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public static LevelLoader instance;

    private void Awake()
    {
        instance = this;
    }

    public void LoadLEvel(int id)
    {
        SceneManager.LoadScene(id);
    }

    /// <summary>
    /// Needs GameManager.instance set, so the scene must contain a GameManager.
    /// </summary>
    public void LoadCurrent()
    {
        SceneManager.LoadScene(GameManager.instance.currentLevel);
    }

    public void LoadNext()
    {
        SceneManager.LoadScene(GameManager.instance.nextLevel);
    }
}
