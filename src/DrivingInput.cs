/*
 * Holds driving input as static fields that other components read, and on-screen button handlers
 * set them. While left or right is held, FixedUpdate ramps the steering value toward full lock.
 */
using UnityEngine;

public class DrivingInput : MonoBehaviour 
{
    /// <summary>
    /// TiltControl also writes this value every frame while that component runs.
    /// </summary>
    public static float steer = 0;
    public static bool isAccel, isReverse, handBrake;
    public static bool isChangeCamera, isReset;
    public static bool isNitro;
    private float steerFactor = 0.04f;
    private static bool isLeft, isRight;

    void Start()
    {
    }

    void OnEnable()
    {
        ResetControlles();
    }

    /// <summary>
    /// Clears steering and the accel, reverse and handbrake flags; isNitro, isChangeCamera and
    /// isReset keep their values.
    /// </summary>
    public static void ResetControlles()
    {
        steer = 0;
        isAccel = false;
        isReverse = false;
        handBrake = false;
        isLeft = false;
        isRight = false;
    }

    /// <summary>
    /// Each physics step moves steer 0.04 toward -1 or 1 and clamps it, so going from 0 to full
    /// lock takes 25 steps; left wins if both are held.
    /// </summary>
    void FixedUpdate()
    {
        if (isLeft)
        {
            steer -= steerFactor;
            steer = Mathf.Clamp(steer, -1, 0);
        }
        else if (isRight)
        {
            steer += steerFactor;
            steer = Mathf.Clamp(steer, 0, 1);
        }
        else
        {
        }
    }

	public void OnAccelPress()
	{
		isAccel = true;
	}
	public void OnAccelRelease()
	{
		isAccel = false;
	}
	public void OnReversePress()
	{
		isReverse = true;
	}
	public void OnOnReverseRelease()
	{
		isReverse = false;
	}
	public void OnHandBrakePress()
	{

			handBrake = true;
	}
	public void OnHandBrakeRelease()
	{
		handBrake = false;
	}
	public void OnLeftPress()
	{
		isLeft = true;

	}
	public void OnLeftRelease()
	{
		// Releasing a direction snaps steer back to 0 rather than ramping it down.
		steer = 0;
		isLeft = false;
	}
	public void OnRightPress()
	{
		isRight = true;
	}
	public void OnRightRelease()
	{
		steer = 0;
		isRight = false;
	}
	public void OnNitroPress()
	{
		
		isNitro = true;
	}
	public void OnNitroRelease()
	{
		isNitro = false;
	}
	public void OnCameraClick()
	{
		
		isChangeCamera = true;
	}
	public void OnResetClick()
	{
		isReset = true;
	}

}
