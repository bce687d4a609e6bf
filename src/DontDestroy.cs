using UnityEngine;

public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	    // Keeps this object, and the children under it, alive across scene loads.
	    DontDestroyOnLoad (this.gameObject);
	}
}
