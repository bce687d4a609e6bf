/*
 * Drives a sniper player from HUD joysticks, buttons and a zoom slider. SetPlayer binds the
 * player's FPSController and GunHanddle and must run first; until then Update does nothing.
 */
using UnityEngine;

public class SniperHudInput : MonoBehaviour {

	public CNJoystick moveJoystick;
	public CNTouchpad lookJoystick;

	public GameObject scope;
	public UISlider zoomSlider;
	GunHanddle gunHanddle;
	FPSController FPSmotor;
	bool isPlayer;

	float sliderVal = 0;
	void Start () {
	
	}

	void OnEnable()
	{
	
	}

	public void SetPlayer(GameObject player)
	{
		scope.SetActive (false);
		FPSmotor = player.GetComponent<FPSController>();
		gunHanddle = player.GetComponent<GunHanddle>();
		zoomSlider.value =0;
		sliderVal = 0;
		// The slider gets one step for each zoom field of view in the current gun's list.
		zoomSlider.numberOfSteps = gunHanddle.CurrentGun.ZoomFOVLists.Length;
		isPlayer = true;
		gunHanddle.SwitchGun (UserData.currentVehicle);
	}
	void Update () {
		if (!isPlayer)
			return;
		FPSmotor.Holdbreath (0);
		Move ();
		Aim ();
	}

	void Move()
	{
		FPSmotor.Move(new Vector3(moveJoystick.GetAxis("Horizontal"), 0, moveJoystick.GetAxis("Vertical")));
	}

	void Aim()
	{
		// Both look axes are scaled by the saved sensitivity.
		FPSmotor.Aim (new Vector2(lookJoystick.GetAxis("Horizontal")*SingeltonBase<UserData>.Instance.PlayerData.Sensitivity, lookJoystick.GetAxis("Vertical")*SingeltonBase<UserData>.Instance.PlayerData.Sensitivity));
	}

	public void Shoot()
	{
		gunHanddle.Shoot ();
	}
	public void Reload()
	{
		gunHanddle.Reload ();
		scope.SetActive (false);
	}

	public void Zoom()
	{
		gunHanddle.Zoom ();
		// Toggles the scope overlay together with the gun's zoom.
		scope.SetActive (!scope.activeSelf);
	}
	public void HoldBreath()
	{
		FPSmotor.Holdbreath (0.0f);
	}
	public void ReleaseBreath()
	{
		FPSmotor.Holdbreath (1.0f);
	}

	public void Zooming()
	{
		gunHanddle.ZoomAdjust (-1);
	}

	public void OnZoomSliderChange()
	{
		// Moves the zoom one step in the slider's direction on each change, however far the value
		// moved; for example, going from 0 to 0.5 calls ZoomAdjust(1) once.
		if (zoomSlider.value > sliderVal) {
			gunHanddle.ZoomAdjust (1);
		}
		else if(zoomSlider.value < sliderVal) {
			gunHanddle.ZoomAdjust (-1);
		}
		
		sliderVal = zoomSlider.value;
	}
}
