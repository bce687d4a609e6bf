/*
 * Handles gameplay HUD input: fire and speed toggles, a kill counter that ends the level, and a
 * weapon chooser that pauses time while it is open.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour {

	bool SimpleControl = true;

	bool isFire;

	public CNJoystick joystick;
	public UILabel killedLabel;
	public UISlider healthBar;
	[HideInInspector]
	public int totalKilled;
	int speed;

	public GameObject weaponsPanel;

	void Start () {
	
	}

	public void OnEnable()
	{
		isFire = false;

		// The joystick is visible only when the saved control type is TOUCH, the on-screen joystick.
		if (SingeltonBase<UserData>.Instance.PlayerData.Control == Enums.ControlType.TOUCH) 
		{
			joystick.gameObject.SetActive(true);
		} 
		else
		{
			joystick.gameObject.SetActive(false);
		}

	}

	void Update () {

	}


	void JoyStickInput()
	{
		float vertical = joystick.GetAxis("Vertical");
	}

	void TiltInput()
	{
		Vector3 dir = Input.acceleration;
		
		Vector2 newPositionDelta = new Vector2 (dir.x * SingeltonBase<UserData>.Instance.PlayerData.Horizontal, (dir.y+0.3f) *0.5f) * (SingeltonBase<UserData>.Instance.PlayerData.Sensitivity * 10  * SingeltonBase<UserData>.Instance.PlayerData.Vertical);


	}

	public static void ResetControlsInput()
	{

	}



	public void OnFirePress()
	{

		isFire = true;
		
	}
	public void OnFireRelease()
	{
		isFire = false;
	}
	public void ChangeWeapon()
	{
		ShowWeaponChooser();
	}
	public void ChangeCamera()
	{
	
	}
	public void ChangeSpeed()
	{
		// Toggles speed between 0 and 3; any value other than 0 resets it to 0.
		if (speed == 0)
		{
			speed = 3;
		}
		else
		{
			speed = 0;
		}
	}

	public void EnemyKilled()
	{
		totalKilled++;

		SetKilled();


		// The level completes when the count equals the level's totalAnimals, passing 2.0f to
		// LevelComplete; for example, on the 10th kill of 10.
		if (totalKilled == SingeltonBase<GameManager>.Instance.currentLevel.totalAnimals) 
		{
			SingeltonBase<GameManager>.Instance.LevelComplete(2.0f);
		}
	}

	public void SetKilled()
	{
		// Shows the count as killed over total, for example 3/10.
		killedLabel.text = totalKilled+"/"+SingeltonBase<GameManager>.Instance.currentLevel.totalAnimals;
	}

	public void ShowWeaponChooser()
	{
		weaponsPanel.SetActive(true);
		// A timeScale of 0 freezes time-scaled gameplay while the chooser is open;
		// CloseWeaponChooser sets it back to 1.
		Time.timeScale=0;
	}
	public void CloseWeaponChooser()
	{
		weaponsPanel.SetActive(false);
		Time.timeScale=1;
	}
	/// <summary>
	/// Each Choose method only closes the chooser and unpauses the game.
	/// </summary>
	public void ChooseSingleGun()
	{
		CloseWeaponChooser();
	}
	public void ChooseDoubleGun()
	{
		CloseWeaponChooser();
	}
	public void ChooseMissile()
	{
		CloseWeaponChooser();
	}
	public void ChooseRocket()
	{
		CloseWeaponChooser();
	}
}
