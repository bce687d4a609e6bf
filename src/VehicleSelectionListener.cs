/*
 * Handles the vehicle menu's buttons: cycling UserData.currentVehicle, buying cars, entering the
 * mode menu, and sliding the paint, maintenance and upgrade panels in and out. It reads the cars
 * from the sibling VehicleSelectionData fetched in Start, so no handler works before Start has
 * run. Panels slide to local y 45 to open and y -180 to close over half a second. A shared
 * ColliderPanel stays on while any panel is open.
 */
using UnityEngine;

public class VehicleSelectionListener : MonoBehaviour {
private VehicleSelectionData vehicleData;
void Start()
{
vehicleData=GetComponent<VehicleSelectionData>();
}
void OnEnable()
{
}
void Update()
{
}
public void Play()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
// Only an unlocked car moves on to the mode menu; a locked one keeps the player here.
if(!vehicleData.vehicles[UserData.currentVehicle].GetComponent<Car>().IsLocked)
{
SingeltonBase<AllMenus>.Instance.ShowMenu(SingeltonBase<AllMenus>.Instance.vehiclemenu,SingeltonBase<AllMenus>.Instance.modesmenu);
}else
{
}
}
public void Back()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
SingeltonBase<AllMenus>.Instance.Back(SingeltonBase<AllMenus>.Instance.vehiclemenu);
}
/// <summary>
/// The index wraps over exactly three cars: stepping left from 0 selects 2.
/// </summary>
public void Left()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
UserData.currentVehicle--;
if(UserData.currentVehicle<0)
{
UserData.currentVehicle=2;
}
vehicleData.ShowVehicle();
}
/// <summary>
/// Stepping right from 2 reaches 3, which wraps to 0.
/// </summary>
public void Right()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
UserData.currentVehicle++;
if(UserData.currentVehicle==3)
{
UserData.currentVehicle=0;
}
vehicleData.ShowVehicle();
}
/// <summary>
/// Buys with the car's own Price through Utility.BuyItem. BuyVehicle instead checks
/// UserData.totalCoins against GameConstants.vehiclesPrices and asks for confirmation first.
/// </summary>
public void BuyCar()
{
if(vehicleData.vehicles[UserData.currentVehicle].GetComponent<Car>().BuyCar())
{
vehicleData.ShowVehicle();
vehicleData.UpdateAssets();
}
}
public void BuyVehicle()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
if(UserData.totalCoins>=GameConstants.vehiclesPrices[UserData.currentVehicle])
{
SingeltonBase<AllMenus>.Instance.ConfirmationMessage.GetComponent<ConfirmMessage>().caller=this.gameObject;
SingeltonBase<AllMenus>.Instance.ConfirmationMessage.GetComponent<ConfirmMessage>().message=GameConstants.VehicleUnlockMessage;
SingeltonBase<AllMenus>.Instance.ConfirmationMessage.SetActive(true);
}else
{
SingeltonBase<AllMenus>.Instance.PopupMsg.GetComponent<PopupMessage>().message=GameConstants.OutOfCoinMessage;
SingeltonBase<AllMenus>.Instance.PopupMsg.SetActive(true);
}
}

/// <summary>
/// Subtracts the price without checking coins again, so it depends on the check BuyVehicle made
/// before showing the dialog.
/// </summary>
public void confirmed()
{
// Coins are deducted before the unlock is stored and saved, so both changes go out in one SaveData
// call; the car's own lock, which the screen reads, is saved under its key.
UserData.totalCoins-=	GameConstants.vehiclesPrices[UserData.currentVehicle];
UserData.unlockedVehicles[UserData.currentVehicle]=true;
vehicleData.vehicles[UserData.currentVehicle].GetComponent<Car>().IsLocked=false;
vehicleData.vehicles[UserData.currentVehicle].GetComponent<Car>().Save();
vehicleData.SetData();
SingeltonBase<UserData>.Instance.SaveData();
vehicleData.UpdateAssets();
}
public void OpenPaintPanel()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
vehicleData.PaintPanel.SetActive(true);
iTween.MoveTo(vehicleData.PaintPanel,iTween.Hash("y",45,"easeType",iTween.EaseType.easeOutBounce.ToString(),"time",0.5f,"islocal",true));
vehicleData.ColliderPanel.SetActive(true);
}
public void ClosePaintPanel()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
iTween.MoveTo(vehicleData.PaintPanel,iTween.Hash("y",-180,"easeType",iTween.EaseType.easeOutBounce.ToString(),"time",0.5f,"islocal",true));
vehicleData.ColliderPanel.SetActive(false);
vehicleData.SetData();
// Hides the buy button, which onCenter may have left on for a locked paint.
vehicleData.PaintPanel.GetComponent<Paints>().BuyBtn.SetActive(false);
// Half a second matches the slide tween's time, so the panels are deactivated once the slide-out
// has run.
Invoke("DisablePanels",.5f);
}

public void OpenMaintenancePanel()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
vehicleData.MaintenancePanel.SetActive(true);

iTween.MoveTo(vehicleData.MaintenancePanel,iTween.Hash("y",45,"easeType",iTween.EaseType.easeOutBounce.ToString(),"time",0.5f,"islocal",true));
vehicleData.ColliderPanel.SetActive(true);
// SetData runs after the panel is active, and its slider tween starts from the slider's current
// value.
vehicleData.MaintenancePanel.GetComponent<Maintenance>().SetData();
}

public void CloseMaintenancPanel()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
iTween.MoveTo(vehicleData.MaintenancePanel,iTween.Hash("y",-180,"easeType",iTween.EaseType.easeOutBounce.ToString(),"time",0.5f,"islocal",true));
vehicleData.ColliderPanel.SetActive(false);
vehicleData.MaintenancePanel.GetComponent<Maintenance>().RepairButton.SetActive(false);
Invoke("DisablePanels",.5f);
}

public void OpenUpgradePanel()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
vehicleData.UpgradesPanel.SetActive(true);
iTween.MoveTo(vehicleData.UpgradesPanel,iTween.Hash("y",45,"easeType",iTween.EaseType.easeOutBounce.ToString(),"time",0.5f,"islocal",true));
vehicleData.ColliderPanel.SetActive(true);
}

public void CloseUpgradePanel()
{
SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
iTween.MoveTo(vehicleData.UpgradesPanel,iTween.Hash("y",-180,"easeType",iTween.EaseType.easeOutBounce.ToString(),"time",0.5f,"islocal",true));
vehicleData.ColliderPanel.SetActive(false);
// Unlike the other close handlers, this one calls ShowVehicle rather than SetData.
vehicleData.ShowVehicle();
Invoke("DisablePanels",.5f);
}

/// <summary>
/// Deactivates all three panels at once, whichever one was closed.
/// </summary>
private void DisablePanels()
{
// A panel opened since the close keeps ColliderPanel on and stays as it is.
if (vehicleData.ColliderPanel.activeSelf) return;
vehicleData.PaintPanel.SetActive(false);
vehicleData.MaintenancePanel.SetActive(false);
vehicleData.UpgradesPanel.SetActive(false);
}
}
