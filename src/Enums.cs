using UnityEngine;

public class Enums : MonoBehaviour {
	/// <summary>
	/// Enum names are part of save keys (see Level and Mode), so renaming members loses stored
	/// progress.
	/// </summary>
	public enum Quality {HIGH,LOW};
	public enum CarClass {A, B, C};
	public enum LevelType {CIRCUIT, SPRINT, TIMEATTACK, KNOCKOUT, SPEEDTRAP};
	public enum ModeType {Mode1,Mode2,Mode3};
    public enum Currencies {COINS,GEMS};
	public enum ControlType {TOUCH,TILT,STEERING};
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
