/*
 * Only publishes a static instance set in Awake; it holds no other state.
 */
using UnityEngine;

public class StationManager : MonoBehaviour
{
    public static StationManager instance;
    
    private void Awake()
    {
        instance = this;
    }
}
