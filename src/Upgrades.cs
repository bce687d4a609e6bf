/*
 * Passes each of a car's four upgrades to its matching UpgradeButton, which draws it and handles
 * its purchase.
 */
using UnityEngine;

public class Upgrades : MonoBehaviour {
    public UpgradeButton Speed;

    public UpgradeButton Acc;

    public UpgradeButton Nos;

    public UpgradeButton Handle;


    private void Start () {
	
    }


    private void Update () {
	
    }


    public void SetData(Car car) {
	Speed.SetData(car.Speed);
	Acc.SetData(car.Acc);
	Nos.SetData(car.Nos);
	Handle.SetData(car.Handle);
    }
}
