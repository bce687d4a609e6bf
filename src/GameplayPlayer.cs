/*
 * Sets the player vehicle's sound and paint on Awake, and ends the level once when the vehicle
 * enters a trigger tagged parking.
 */
using UnityEngine;

public class GameplayPlayer : MonoBehaviour {

	public GameObject Audio;

	bool isLevelFinish;
	public MeshRenderer[] MeshMaterials;

	void Awake()
	{
		isLevelFinish = false;
		if (!UserData.isSound)
		{
			PauseVehicleSound();
		}
		else
		{
			ResumeVehicleSound();
		}
		// Each listed renderer takes the colour of the selected vehicle's current paint.
		Car car = SingeltonBase<AllMenus>.Instance.vehiclemenu.GetComponent<VehicleSelectionData>().vehicles[UserData.currentVehicle].GetComponent<Car>();
		for (int i = 0; i < MeshMaterials.Length; i++) {
				MeshMaterials [i].material.color = car.Paints [car.CurrentPaint].color;
		}
	}

	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		// isLevelFinish makes this run only once, even if the trigger is entered again.
		if (col.gameObject.tag == "parking" && !isLevelFinish) 
		{
			isLevelFinish =true;
			RemovePhysics();
			SingeltonBase<GameManager>.Instance.LevelComplete(1.5f);
		}
	}

	public void StopVehicle()
	{
		RemovePhysics();
	}

	/// <summary>
	/// Zeroes the velocity and makes the body kinematic so physics stops moving it.
	/// </summary>
	void RemovePhysics()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		body.velocity = Vector3.zero;
		body.isKinematic = true;
	}

	public void PauseVehicleSound()
	{
		Audio.SetActive(false);
	}
	public void ResumeVehicleSound()
	{
		Audio.SetActive(true);
	}
}
