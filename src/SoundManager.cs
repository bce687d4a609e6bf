/*
 * Plays menu and gameplay music on one looping source and effects as one-shots on another,
 * governed by UserData.isSound. SetSound flips that flag, saves it, and mutes or unmutes through
 * the global AudioListener volume, so every source follows the setting. End-of-level sounds stop
 * the music and the player's vehicle sound before playing.
 */
using UnityEngine;

public class SoundManager : SingeltonBase<SoundManager>
{
    public AudioSource BackgroundSource;
    public AudioSource GameEffectsScource;

    public AudioClip MenuBackgroundSound;
    public AudioClip GameBackgroundSound;
    public AudioClip ButtonPressSound;
    public AudioClip Coinsound;
    public AudioClip LevelCompleteSound;
    public AudioClip LevelFailSound;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetSound()
    {
        UserData.isSound = !UserData.isSound;
        UserData.Instance.SaveData();
        // AudioListener.volume affects every audio source, including the vehicle.
        if (!UserData.isSound)
        {
            PauseSound();
        }
        else
        {
            ResumeSound();
        }
    }
    public void PlayButtonPressSound()
    {
        // This sound is not gated on isSound; when sound is off, the listener volume of 0 keeps it
        // silent.
        GameEffectsScource.GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
    }
    public void PlayMenuBackgroundSound()
    {
        if (UserData.isSound)
        {
            BackgroundSource.GetComponent<AudioSource>().clip = MenuBackgroundSound;
            BackgroundSource.GetComponent<AudioSource>().Play();
            BackgroundSource.loop = true;
        }
        else
        {
            StopBackgroundSound();
        }
    }
    public void PlayGameBackgroundSound()
    {
        if (UserData.isSound)
        {
            BackgroundSource.GetComponent<AudioSource>().clip = GameBackgroundSound;
            BackgroundSource.GetComponent<AudioSource>().Play();
            BackgroundSource.loop = true;
        }
        else
        {
            StopBackgroundSound();
        }
    }
    public void StopBackgroundSound()
    {
        BackgroundSource.GetComponent<AudioSource>().Stop();
    }
    public void PlayCoinsSound()
    {
        if (UserData.isSound)
        {
            GameEffectsScource.GetComponent<AudioSource>().PlayOneShot(Coinsound);
        }
    }
    public void PauseGameSounds()
    {
        StopBackgroundSound();
        // When no player has been found, only the music stops.
        if (GameStartManager.Player != null)
        {
            GameStartManager.Player.GetComponent<GameplayPlayer>().PauseVehicleSound();
        }
    }
    public void ResumeGameSounds()
    {
        // With sound off nothing resumes, so both the music and the vehicle sound stay stopped.
        if (UserData.isSound)
        {
            PlayGameBackgroundSound();
            if (GameStartManager.Player != null)
            {
                GameStartManager.Player.GetComponent<GameplayPlayer>().ResumeVehicleSound();
            }
        }
    }
    public void PauseSound()
    {
        AudioListener.volume = 0;
    }
    public void ResumeSound()
    {
        AudioListener.volume = 1;
    }
    public void PlayLevelCompleteSound()
    {
        if (UserData.isSound)
        {
            // The music and vehicle sound stop first so the result sound plays alone; with sound
            // off, none of this runs.
            PauseGameSounds();
            GameEffectsScource.GetComponent<AudioSource>().PlayOneShot(LevelCompleteSound);
        }
    }
    public void PlayLevelFailSound()
    {
        if (UserData.isSound)
        {
            PauseGameSounds();
            GameEffectsScource.GetComponent<AudioSource>().PlayOneShot(LevelFailSound);
        }
    }
}
