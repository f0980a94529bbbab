using UnityEngine;

public class UIPasangerCounter : MonoBehaviour
{
    public GameObject divisor;

    // Start is called before the first frame update
    private void Start()
    {
        // One divider per rider in the scene, counted at start.
        int pasangerCount = FindObjectsOfType<Pasanger>().Length;

        for (int i = 0; i < pasangerCount; i++)
        {
            Instantiate(divisor).transform.SetParent(transform);
        }
    }
}
