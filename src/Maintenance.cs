/*
 * Drives the maintenance panel for a Car.Maintenance that the caller assigns to maintain before
 * SetData. The slider tweens to the level. The repair price and button appear only while the level
 * is below 1.
 */
using UnityEngine;

public class Maintenance : MonoBehaviour {
    public GameObject RepairButton;

    public UISlider MaintenanceSlider;

    public UISprite repairPriceSprite;

    public UILabel repairPriceLabel;


    [HideInInspector]
    public Car.Maintenance maintain;


    private void Start () {
    }


    private void Update () {
	
    }



    public void SetData() {
	iTween.ValueTo(MaintenanceSlider.gameObject, iTween.Hash("from", MaintenanceSlider.value,
								 "to", maintain.Level,
								 "speed", 0.5f,
								 "easetype", iTween.EaseType.linear,
								 "onupdate", "SliderUpdate",
								 "onupdatetarget", this.gameObject));

	if (maintain.Level < 1.0f) {
	    // The shown price is GetPrice, which scales with the missing level.
	    Utility.SetPrice(repairPriceSprite, repairPriceLabel, maintain.GetPrice());
	    RepairButton.SetActive(true);

	    repairPriceSprite.gameObject.SetActive(true);
	    repairPriceLabel.gameObject.SetActive(true);
	}
	else {
	    repairPriceSprite.gameObject.SetActive(false);
	    repairPriceLabel.gameObject.SetActive(false);
	    RepairButton.SetActive(false);
	}
    }


    public void SliderUpdate(float val) {
	MaintenanceSlider.value = val;
    }


    /// <summary>
    /// Buys at GetPrice, then saves the car at UserData.currentVehicle; the new level persists only
    /// when maintain belongs to that car.
    /// </summary>
    public void Repair() {
	if (Utility.BuyItem(maintain.GetPrice())) {
	    // Restores full level on payment and saves it with the current car.
	    maintain.Level = 1.0f;
	    VehicleSelectionData vehicleData = SingeltonBase<AllMenus>.Instance.vehiclemenu.GetComponent<VehicleSelectionData>();
	    vehicleData.vehicles[UserData.currentVehicle].GetComponent<Car>().Save();
	    vehicleData.UpdateAssets();
	    SetData();
	}
    }
}
