/*
 * Component whose Start, OnEnable and Update methods have empty bodies.
 */
using UnityEngine;

public class ParkingLot : MonoBehaviour {

	void Start () {
	
	}

	void OnEnable()
	{

	}
	
	void Update () {
	
	}

}
