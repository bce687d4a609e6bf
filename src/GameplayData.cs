using UnityEngine;

/// <summary>
/// Gameplay HUD data: the level clock runs down on game time while play is on, and the level fails
/// when it reaches zero.
/// </summary>
public class GameplayData : MonoBehaviour
{
    public UILabel timeLbl;

    public void InitData()
    {
        UserData.remainingTimeForLevel = SingeltonBase<GameManager>.Instance.currentLevel.timeForLevel;
    }

    public void SetData()
    {
        timeLbl.text = Mathf.CeilToInt(UserData.remainingTimeForLevel).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Pause sets timeScale to 0, so deltaTime stops the clock; at zero the clock stays there, so
        // TimeUp is called once.
        if (SingeltonBase<GameManager>.Instance.isGamePlay && UserData.remainingTimeForLevel > 0)
        {
            UserData.remainingTimeForLevel -= Time.deltaTime;
            if (UserData.remainingTimeForLevel <= 0)
            {
                UserData.remainingTimeForLevel = 0;
                SingeltonBase<GameManager>.Instance.TimeUp(2f);
                SingeltonBase<GoogleEvents>.Instance.LevelTimeupEvent();
            }
            SetData();
        }
    }
}
