/*
 * Shows the chosen car's sprite on a UI Image or a SpriteRenderer, reading the "Car ID" preference
 * (0 if unset) and the prefab at Resources "Cars/<id>".
 */
using UnityEngine;
using UnityEngine.UI;

public class CarPlace : MonoBehaviour
{
    public bool useUI;

    private void OnEnable()
    {
        UpdateCar();
    }

    public void UpdateCar()
    {
        int id = PlayerPrefs.GetInt("Car ID", 0);
        GameObject prefab = Resources.Load("Cars/" + id) as GameObject;

        // useUI picks the target component; the prefab needs a SpriteRenderer in both cases.
        if (useUI)
        {
            GetComponent<Image>().sprite = prefab.GetComponent<SpriteRenderer>().sprite;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = prefab.GetComponent<SpriteRenderer>().sprite;
        }
    }
}
