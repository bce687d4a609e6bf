/*
 * Vehicle-selection screen. On enable it reloads the level containers, refreshes the star and
 * asset labels, shows the selected car with its stats and its paint, upgrades and maintenance
 * panels, and requests the menu banner. UserData.currentVehicle picks which of the vehicles
 * objects is displayed.
 */
using UnityEngine;

public class VehicleSelectionData : MonoBehaviour 
{
    public UILabel nameLbl,classLbl,rankLbl,totalCarsLbl,coinsLbl,gemsLbl,starsLbl,priceLbl;

	public GameObject LockObject;
    public UISprite priceSprite;
	public GameObject NotEnoughtCoinMsg;
    public GameObject UnlockObejct;
    public GameObject PaintPanel,MaintenancePanel,UpgradesPanel,ColliderPanel;
    public CarStats carStats;
    public GameObject[] vehicles = new GameObject[3];
    public UI2DSprite TapqadAd;

	void Start () 
    {
        PaintPanel.SetActive(true);
        UpgradesPanel.SetActive(false);
        MaintenancePanel.SetActive(false);
        // All three panels share the same local position, -180 on y, with only the paint panel
        // active.
        PaintPanel.transform.localPosition = new Vector3(0, -180f, 0);
        UpgradesPanel.transform.localPosition = new Vector3(0, -180f, 0);
        MaintenancePanel.transform.localPosition = new Vector3(0, -180f, 0);
    }
	
	void OnEnable () 
	{
		SingeltonBase<AllMenus>.Instance.levelsmenu.GetComponent<LevelSelectionListener>().Load();
        SetData();
        SingeltonBase<AdsManager>.Instance.SetMenuBanner ();
	}

	
    public void SetData()
    {
        // Collected stars are updated before the asset labels are set, so the star label reflects
        // that update.
        Utility.UpdateCollectedStars();
        UpdateAssets();
        ShowVehicle();
	}
    
	public void UpdateAssets()
    {
		Utility.SetPlayerAssets(coinsLbl,gemsLbl,starsLbl);
	}
    
    public void ShowVehicle()
    {
        // Every vehicle is hidden first so that only the selected one stays active; currentVehicle
        // must be a valid index.
        foreach (GameObject vehicle in vehicles)
        {
            vehicle.SetActive(false);
        }

        vehicles[UserData.currentVehicle].SetActive(true);
        Car currentCar = vehicles[UserData.currentVehicle].GetComponent<Car>();
        nameLbl.text = currentCar.Name;
        classLbl.text = currentCar.CarClass.ToString();
        rankLbl.text = currentCar.Rank;
        // The index is shown one-based, so currentVehicle 1 of 3 vehicles reads 2/3.
        totalCarsLbl.text = (UserData.currentVehicle + 1)  + "/" + vehicles.Length;
        
        Utility.SetPrice(priceSprite,priceLbl,currentCar.Price);
        LockObject.SetActive(currentCar.IsLocked);
        UnlockObejct.SetActive(!currentCar.IsLocked);
        carStats.SetStats(currentCar.Speed.GetCurrentUpgradeValue(), currentCar.Acc.GetCurrentUpgradeValue(), currentCar.Nos.GetCurrentUpgradeValue(), currentCar.Handle.GetCurrentUpgradeValue());
        PaintPanel.GetComponent<Paints>().SetData(currentCar);
        // The paint stored in CurrentPaint is applied to the car model as it is shown.
        currentCar.ApplyPaint(currentCar.Paints[currentCar.CurrentPaint].color);
        UpgradesPanel.GetComponent<Upgrades>().SetData(currentCar);
        MaintenancePanel.GetComponent<Maintenance>().maintain = currentCar.Maintain;
    }
    // Update is called once per frame
    void Update () 
    {
	}
}
