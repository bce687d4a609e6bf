/*
 * Level-menu callbacks; Back only plays the click sound, and the lifecycle methods are empty.
 */
using UnityEngine;

public class LevelMenuListener : MonoBehaviour
{
    public void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    
    void OnEnable()
    {
        
    }
    
    public void Back()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
    }
}
