/*
 * Garage button for one car: shows its lock or selection state and forwards clicks to the
 * UICarPicManager found in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICarChoose : MonoBehaviour
{
    public int id;
    public Image carImage;
    public GameObject chooseBorder;
    public GameObject locked;
    private UICarPicManager picManager;

    private void Awake()
    {
        picManager = FindObjectOfType<UICarPicManager>();
    }

    /// <summary>
    /// 0 is locked, 1 is unlocked, and any other value is selected; the state is saved under
    /// "CarButton" plus id, e.g. id 2 selected stores 3 in "CarButton2".
    /// </summary>
    public void UpdateState(int stateID)
    {
        if (stateID == 0)
        {
            chooseBorder.SetActive(false);
            locked.SetActive(true);
        }
        else if (stateID == 1)
        {
            chooseBorder.SetActive(false);
            locked.SetActive(false);
        }
        else
        {
            chooseBorder.SetActive(true);
            locked.SetActive(false);
        }

        PlayerPrefs.SetInt("CarButton"+ id, stateID);
    }

    public void PressButton()
    {
        picManager.ClickOnCar(id);
    }
}
