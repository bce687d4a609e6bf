/*
 * Edits the player settings held in UserData.PlayerData. SetData copies the stored values into the
 * toggles and sliders when the panel is enabled. The volume callbacks apply changes live, the
 * quality callbacks apply and store them at once, and SaveSettings writes every control back into
 * PlayerData. Back runs SaveSettings, persists the data with SavePlayerData, then leaves the menu.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour
{
    public UIToggle HighQualityToggle, LowQualityToggle, HorizontalToggle, VerticalToggle;
    public UISlider SoundSlider, MusicSlider;
    public UIToggle TouchControlSlider, TiltControlSlider, SteerControlSlider;
    public UISlider SensitivitySlider;
    // Use this for initialization
    void OnEnable()
    {    
        SetData();
    }
   
    // Update is called once per frame
    void Update()
    {
    }
    public void SetData()
    {
        // The control toggles act as one choice; a stored value outside the three types leaves
        // them as they are.
        if (SingeltonBase<UserData>.Instance.PlayerData.Control == Enums.ControlType.TOUCH)
        {
            TouchControlSlider.value = true;
            TiltControlSlider.value = false;
            SteerControlSlider.value = false;
        }
        else if (SingeltonBase<UserData>.Instance.PlayerData.Control == Enums.ControlType.TILT)
        {
            TouchControlSlider.value = false;
            TiltControlSlider.value = true;
            SteerControlSlider.value = false;
        }
        else if (SingeltonBase<UserData>.Instance.PlayerData.Control == Enums.ControlType.STEERING)
        {
            TouchControlSlider.value = false;
            TiltControlSlider.value = false;
            SteerControlSlider.value = true;
        }

        if (SingeltonBase<UserData>.Instance.PlayerData.Quality == Enums.Quality.HIGH)
        {
            HighQualityToggle.value = true;
            LowQualityToggle.value = false;
        }
        else if (SingeltonBase<UserData>.Instance.PlayerData.Quality == Enums.Quality.LOW)
        {
            HighQualityToggle.value = false;
            LowQualityToggle.value = true;
        }
        SoundSlider.value = SingeltonBase<UserData>.Instance.PlayerData.SoundVolume;
        MusicSlider.value = SingeltonBase<UserData>.Instance.PlayerData.MusicVolume;

        SensitivitySlider.value = SingeltonBase<UserData>.Instance.PlayerData.Sensitivity;
        // An axis toggle is on for any stored value other than 1, so a stored -1 shows on and 1
        // shows off; SaveSettings maps them back to -1 and 1.
        if (SingeltonBase<UserData>.Instance.PlayerData.Horizontal == 1)
        {
            HorizontalToggle.value = false;
        }
        else
        {
            HorizontalToggle.value = true;
        }
        if (SingeltonBase<UserData>.Instance.PlayerData.Vertical == 1)
        {
            VerticalToggle.value = false;
        }
        else
        {
            VerticalToggle.value = true;
        }
    }

    public void OnLowQualityClick()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        if (SingeltonBase<UserData>.Instance.PlayerData.Quality != Enums.Quality.LOW)
        {
            SingeltonBase<UserData>.Instance.PlayerData.Quality = Enums.Quality.LOW;
            // Applies only if the stored quality differs; passing false skips expensive changes
            // such as anti-aliasing.
            QualitySettings.SetQualityLevel(0, false);
            Debug.Log("Set Quality to Low");
        }
    }
    public void OnHighQualityClick()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        if (SingeltonBase<UserData>.Instance.PlayerData.Quality != Enums.Quality.HIGH)
        {
            SingeltonBase<UserData>.Instance.PlayerData.Quality = Enums.Quality.HIGH;
            QualitySettings.SetQualityLevel(2, false);
            Debug.Log("Set Quality to High");
        }
    }

    /// <summary>
    /// Control clicks only play the sound; the choice is read from the toggles in SaveSettings.
    /// </summary>
    public void OnTouchControlClick()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
	}
    public void OnTiltControlClick()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
	}
	
    public void OnSteerControlClick()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
	}
	
    public void OnSensitivityChange()
    {
	}
	
    public void OnMusicVolumeChange()
    {
		// The music slider drives the background source directly.
		SingeltonBase<SoundManager>.Instance.BackgroundSource.volume = MusicSlider.value;
	}
	
    public void OnSoundVolumeChange()
    {
		// AudioListener.volume is the global volume, so this slider also scales the music.
		AudioListener.volume = SoundSlider.value;
	}

	public void SaveSettings()
    {
		// The first checked control toggle wins; if none is checked, the stored control is kept.
		if (TouchControlSlider.value)
        {
			SingeltonBase<UserData>.Instance.PlayerData.Control = Enums.ControlType.TOUCH;
		}
        else if (TiltControlSlider.value)
        {
			SingeltonBase<UserData>.Instance.PlayerData.Control = Enums.ControlType.TILT;
		}
        else if (SteerControlSlider.value)
        {
			SingeltonBase<UserData>.Instance.PlayerData.Control = Enums.ControlType.STEERING;
		}
		// Quality works the same way: with no toggle checked, the old value is kept.
		if (HighQualityToggle.value)
        {
			SingeltonBase<UserData>.Instance.PlayerData.Quality = Enums.Quality.HIGH;
		}
        else if (LowQualityToggle.value)
        {
			SingeltonBase<UserData>.Instance.PlayerData.Quality = Enums.Quality.LOW;
		}

		// Toggle on stores -1 and off stores 1, so a checked Horizontal toggle gives Horizontal =
		// -1.
		if (HorizontalToggle.value)
        {
			SingeltonBase<UserData>.Instance.PlayerData.Horizontal = -1;
		}
        else
        {
			SingeltonBase<UserData>.Instance.PlayerData.Horizontal = 1;
		}

		if (VerticalToggle.value)
        {
			SingeltonBase<UserData>.Instance.PlayerData.Vertical = -1;
		}
        else
        {
			SingeltonBase<UserData>.Instance.PlayerData.Vertical = 1;
		}

		// Slider values go into PlayerData as they are; nothing is written to disk here.
		SingeltonBase<UserData>.Instance.PlayerData.SoundVolume = SoundSlider.value;
		SingeltonBase<UserData>.Instance.PlayerData.MusicVolume = MusicSlider.value;
		SingeltonBase<UserData>.Instance.PlayerData.Sensitivity = SensitivitySlider.value;

		AudioListener.volume = SoundSlider.value;
	}
	
	public void Back()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
		// Settings are copied into PlayerData before SavePlayerData, otherwise the saved data
		// would miss the latest changes.
		SaveSettings();
		SingeltonBase<UserData>.Instance.SavePlayerData();
	    SingeltonBase<AllMenus>.Instance.Back(SingeltonBase<AllMenus>.Instance.settingmenu);
	}
}
