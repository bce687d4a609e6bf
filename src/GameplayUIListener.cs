using UnityEngine;

/// <summary>
/// Handles the pause button during play.
/// </summary>
public class GameplayUIListener : MonoBehaviour
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    public void pause()
    {
        // Going through ShowMenu pushes gameplayui, so Back from pause returns to it.
        AllMenus.Instance.ShowMenu(AllMenus.Instance.gameplayui, AllMenus.Instance.pausemenu);
    }
}
