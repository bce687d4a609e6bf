/*
 * Rate prompt with two steps. NO and RateUs set UserData.isRated and save it, so the choice
 * persists; RateUs also opens the store page, and Later just closes without touching the flag.
 */
using UnityEngine;

public class RateMessage : MonoBehaviour
{
    public GameObject step1, step2;
    void Start()
    {
    }
    
    void OnEnable()
    {
    	step1.SetActive(false);
    	step2.SetActive(true);
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// YES moves from the first step to the second.
    /// </summary>
    public void YES()
    {
    	step1.SetActive(false);
    	step2.SetActive(true);
    }
    
    public void NO()
    {
        UserData.isRated = true;
    	step1.SetActive(false);
    	step2.SetActive(false);
    	gameObject.SetActive(false);
        SingeltonBase<UserData>.Instance.SaveData();
    }
    
    public void RateUs()
    {
        UserData.isRated = true;
        Application.OpenURL("market://details?id=com.example.app");
        gameObject.SetActive(false);
        SingeltonBase<UserData>.Instance.SaveData();
    }

    public void Later()
    {
        gameObject.SetActive(false);
    }
}
