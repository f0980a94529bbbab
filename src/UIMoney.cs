/*
 * Shows the stored "Money" total, 0 if unset, refreshing on enable and whenever UpdateMOneyUI is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMoney : MonoBehaviour
{
    private Text text;

    private void Awake()
    {
        text = GetComponent<Text>();
    }

    private void OnEnable()
    {
        UpdateMOneyUI();
    }

    public void UpdateMOneyUI()
    {
        text.text = PlayerPrefs.GetInt("Money", 0).ToString();
    }
}
