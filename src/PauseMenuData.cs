/*
 * Fills the pause panel: enabling it pauses game sounds, shows the sound on/off icon and
 * highlights the active control scheme, and disabling it resumes the sounds.
 */
using UnityEngine;

public class PauseMenuData : MonoBehaviour
{
    public UISprite ButtonsControl,SteeringControl,Tilt_Control;
    public GameObject SoundON, SoundOFF;
    // Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {      
        SetData();
    }

    void OnDisable()
    {
        SingeltonBase<SoundManager>.Instance.ResumeGameSounds();
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    public void SetData()
    {
        SingeltonBase<SoundManager>.Instance.PauseGameSounds();
        SoundON.SetActive(UserData.isSound);
        SoundOFF.SetActive(!UserData.isSound);

        // Control codes 1, 2 and 3 mark buttons, steering and tilt in green; any other value
        // leaves the sprite colours as they were.
        if (UserData.userControl == 1)
        {
                ButtonsControl.color = Color.green;
                SteeringControl.color = Color.white;
                Tilt_Control.color = Color.white; 
        }
        else if (UserData.userControl == 2)
        {
                ButtonsControl.color = Color.white;
                SteeringControl.color = Color.green;
                Tilt_Control.color = Color.white; 
        }
        else if (UserData.userControl == 3)
        {
            ButtonsControl.color = Color.white;
                SteeringControl.color = Color.white;
                Tilt_Control.color = Color.green; 
        }
        // User data is saved on each enable of the panel.
        SingeltonBase<UserData>.Instance.SaveData();
    }
}
