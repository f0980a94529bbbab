/*
 * Two sliders count passengers picked up and delivered; both are scaled to the passenger count
 * found at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIProgressBars : MonoBehaviour
{
    public Slider inProgressBar;
    public Slider doneBar;
    private int pasangerCount;
    private int inProgressCount;
    private int doneCount;

    // Start is called before the first frame update
    private void Start()
    {
        pasangerCount = FindObjectsOfType<Pasanger>().Length;

        inProgressBar.maxValue = pasangerCount;
        doneBar.maxValue = pasangerCount;

        inProgressBar.value = 0;
        doneBar.value = 0;
    }

    public void UpdateBars(int inProgress, int done)
    {
        // Adds the deltas to running totals, e.g. with 3 passengers one pickup sets the first bar
        // to 1 of 3.
        inProgressCount += inProgress;
        doneCount += done;

        inProgressBar.value = inProgressCount;
        doneBar.value = doneCount;
    }
}
