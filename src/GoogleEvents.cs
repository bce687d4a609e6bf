/*
 * Sends level and rating events to Google Analytics with a value of -1. Each event is labelled
 * with either the current mode and level or the rating choice.
 */
using UnityEngine;

public class GoogleEvents : SingeltonBase<GoogleEvents> 
{

	// Use this for initialization
	void Start () 
	{}
	
	// Update is called once per frame
	void Update () 
	{}
    string GetEpisodeLevel()
    {
        // Both parts are shown one-based, so mode 0 and level 4 give "1 - 5".
        return (UserData.currentMode + 1) + " - " + (UserData.currentLevel + 1);
    }
    long GetLevel()
    {
        return UserData.currentLevel + 1;
    }
    string GetEpisode()
    {
        return (UserData.currentMode + 1) + string.Empty;
    }
    public void LevelStartEvent()
    {
        GoogleAnalyticsV3.instance.LogEvent("1.12", "Level Start", GetEpisodeLevel(), -1);
       
    }
    public void LevelCompleteEvent()
    {
        GoogleAnalyticsV3.instance.LogEvent("1.12", "Level Complete", GetEpisodeLevel(), -1);
        
    } 
    public void LevelTimeupEvent()
    {
        GoogleAnalyticsV3.instance.LogEvent("1.12", "Level Timeup", GetEpisodeLevel(),-1);
       
    }  
    public void LevelFailEvent()
    {
        GoogleAnalyticsV3.instance.LogEvent("1.12", "Level Fail", GetEpisodeLevel(), -1);
      
    }
    public void RatingStarsClick(float stars)
    {
        // Maps a rating from 0 to 1 onto 0 to 5 stars in steps of 0.2. For example, 0.5 is under
        // 0.6 and logs "Stars 2", while 1.0 or more logs 5. An input that fails every test keeps
        // the starting 5.
        long star = 5;
        if(stars < 0.2f)
        {
            star = 0;
        }
        else if(stars < 0.4f)
        {
            star = 1;
        }
        else if(stars < 0.6f)
        {
            star = 2;
        }
        else if(stars < 0.8f)
        {
            star = 3;
        }
        else if(stars < 1.0f)
        {
            star = 4;
        }
        else if(stars >= 1)
        {
            star = 5;
        }

        GoogleAnalyticsV3.instance.LogEvent("1.12", "Rating",   "Stars " + star , -1);
      
    }
    public void RateUsClick()
    {
        GoogleAnalyticsV3.instance.LogEvent("1.12", "Rating", "Rate Us", -1);

    }
    public void RateLaterClick()
    {
        GoogleAnalyticsV3.instance.LogEvent("1.12", "Rating", "Later", -1);

    }
    public void RateNeverClick()
    {
        GoogleAnalyticsV3.instance.LogEvent("1.12", "Rating", "Never", -1);

    }
}
