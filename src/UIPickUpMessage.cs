/*
 * Floating "+amount" label, e.g. "+50", that destroys itself after 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPickUpMessage : MonoBehaviour
{
    public Text text;

    public void UpdateInfo(int amount)
    {
        text.text = "+" + amount;
        Destroy(gameObject, 2f);
    }
}
