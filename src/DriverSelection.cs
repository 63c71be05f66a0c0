/*
 * Cycles through a set of driver objects, keeping one active, and saves the chosen index to
 * GameManager. SelectedItem and btnBack both re-enable the camera's RG_RotateAround, and only
 * SelectedItem saves.
 */
using RG_RotateAround1;
using UnityEngine;

public class DriverSelection : MonoBehaviour
{
    public GameObject[] Drivers;
    int _selectedItem = 0;
    public GameObject cam;
    int indx;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void btnArrow(int number){
        // Wraps in both directions: with 4 drivers, indx 0 plus -1 gives ((-1 % 4) + 4) % 4 = 3.
        indx = ((indx + number) % Drivers.Length + Drivers.Length) % Drivers.Length;
        int selectedItem = Mathf.Abs(indx);
        for (int i = 0; i < Drivers.Length; i++) {
            if (i == selectedItem) {
                Drivers[selectedItem].SetActive(true);
            } else {
                Drivers[i].SetActive(false);
            }
        }
        _selectedItem = selectedItem;
        
    }

    public void SelectedItem()
    {
        cam.GetComponent<RG_RotateAround>().enabled = true;
        UGameManager.GameManager._instance.setData(GameState.driverNumber, _selectedItem.ToString());
    }

    public void btnBack()
    {
        cam.GetComponent<RG_RotateAround>().enabled = true;
    }
}
