/*
 * Writes device tilt into DrivingInput.steer every frame, with a small dead zone.
 */
using UnityEngine;

public class TiltControl : MonoBehaviour{

	public void Start()
	{

	}

	void Update () {
	
		// Doubling x and testing against 0.2 means tilts up to 0.1 give 0; for example, 0.3 sets
		// steer to 0.3.
		if (Input.acceleration.x *2.0f< -0.2f || Input.acceleration.x*2.0f > 0.2f )
		{
			DrivingInput.steer = Input.acceleration.x;
		}
		else
		{
			DrivingInput.steer = 0;
		}


	}
}
