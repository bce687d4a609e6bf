using UnityEngine;

public class MenuScene : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Menu music is started each time this object starts, through the shared SoundManager.
		SingeltonBase<SoundManager>.Instance.PlayMenuBackgroundSound();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
