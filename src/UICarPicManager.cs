/*
 * Builds the garage: each car button found gets its index as id, the sprite from Resources
 * "Cars/<id>", and its saved state. A click buys a locked car if the stored money covers the
 * price, or selects an unlocked one. It then refreshes every button, car display and money label.
 */
using UnityEngine;

public class UICarPicManager : MonoBehaviour
{
    public UICarChoose[] carButtons;
    public int price = 1000;

    // Start is called before the first frame update
    private void Start()
    {
        // The i-th button found maps to resource "Cars/i" and preference key "CarButtoni".
        carButtons = FindObjectsOfType<UICarChoose>();

        for(int i = 0; i < carButtons.Length; i++)
        {
            carButtons[i].id = i;

            GameObject prefab = Resources.Load("Cars/" + i) as GameObject;
            carButtons[i].carImage.sprite = prefab.GetComponent<SpriteRenderer>().sprite;

            carButtons[i].UpdateState(PlayerPrefs.GetInt("CarButton" + i, 0));
        }
    }

    public void ClickOnCar(int idClicked)
    {
        foreach(var carButton in carButtons)
        {
            if(idClicked == carButton.id)
            {
                if(PlayerPrefs.GetInt("CarButton" + carButton.id, 0) == 0)
                {
                    // Buys only when the money covers the price, e.g. 1500 with price 1000 leaves
                    // 500; with too little, nothing changes for this button.
                    if (PlayerPrefs.GetInt("Money", 0) >= price)
                    {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) - price);

                        carButton.UpdateState(3);
                        PlayerPrefs.SetInt("Car ID", carButton.id);

                        foreach (var carPlace in FindObjectsOfType<CarPlace>())
                        {
                            carPlace.UpdateCar();
                        }
                    }
                }
                else
                {
                    carButton.UpdateState(3);
                    PlayerPrefs.SetInt("Car ID", carButton.id);

                    foreach (var carPlace in FindObjectsOfType<CarPlace>())
                    {
                        carPlace.UpdateCar();
                    }
                }

            }
            else
            {
                // Any saved state above 0 counts as owned, so the previous selection drops back to
                // unlocked.
                if (PlayerPrefs.GetInt("CarButton" + carButton.id, 0) > 0)
                {
                    carButton.UpdateState(1);
                }
                else
                {
                    carButton.UpdateState(0);
                }
            }
        }

        foreach (var money in FindObjectsOfType<UIMoney>())
        {
            money.UpdateMOneyUI();
        }
    }
}
