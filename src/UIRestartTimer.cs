/*
 * Restarts the current level through the first LevelLoader found in the scene.
 */
using UnityEngine;

public class UIRestartTimer : MonoBehaviour
{
    public void Restart()
    {
        FindObjectOfType<LevelLoader>().LoadCurrent();
    }
}
