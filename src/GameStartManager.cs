/*
 * Sets up a gameplay scene. Awake replaces any map panel left from an earlier game with a fresh
 * copy under the UI camera and hands it to GameManager, which destroys it on return. initGame then
 * prepares the gameplay HUD and marks play as started. It also finds the player by its "Player"
 * tag, places it at the selected level's start point and registers it with the map.
 */
using UnityEngine;
public class GameStartManager : MonoBehaviour 
{
    public LevelsContainer[] levelsContainer;
    public GameObject[] vehicles = new GameObject[3];
    Transform vehicleStartingPosition;
    /// <summary>
    /// Static so that SoundManager can reach the player to pause and resume its vehicle sound.
    /// </summary>
    public static GameObject Player;
    public GameObject mapPanel;
    public GameObject[] EnemyObjects;
    void Awake()
    {
        GameObject mpannel = GameObject.Find("MapUIPanel(Clone)");

		if(mpannel != null)
		{
			Destroy(mpannel);
		}
        mapPanel =  Instantiate(mapPanel, FindObjectOfType<UICamera>().transform) as GameObject;
		GameManager.Instance.map = mapPanel; 
        mapPanel.transform.parent = FindObjectOfType<UICamera>().transform;
        mapPanel.transform.localPosition = Vector3.zero;
        GameManager.Instance.map = mapPanel;
    }

    void OnDisable ()
    {
    }

    public void initGame()
    {
        AllMenus.Instance.gameplayui.GetComponent<GameplayData>().InitData();
        AdsManager.Instance.SetGamePlayBanner();
        AllMenus.Instance.gameplayui.SetActive(true);
		// Set before the level object is activated, so GameManager's end-of-level handlers accept
		// events from this run.
		GameManager.Instance.isGamePlay = true;
        AllMenus.Instance.gameplayui.GetComponent<GameplayData>().SetData();
        Player = GameObject.FindGameObjectWithTag("Player");
        AllMenus.Instance.gameplayui.GetComponent<SniperHudInput>().SetPlayer(Player);
        levelsContainer[UserData.currentMode].levels[UserData.currentLevel].gameObject.SetActive(true);
        Player.transform.position = levelsContainer[UserData.currentMode].levels[UserData.currentLevel].startingPosition.position;
        Player.transform.eulerAngles = levelsContainer[UserData.currentMode].levels[UserData.currentLevel].startingPosition.eulerAngles;

        mapPanel.SetActive(true);
        mapPanel.GetComponent<Map>().AddPlayer(Player.transform);
        GoogleEvents.Instance.LevelStartEvent();
    }
    void GameInit()
    {
    }
    void Update() 
    {
    }
}
