using UnityEngine;

/// <summary>
/// Main menu data hook; SetData currently does nothing.
/// </summary>
public class MainMenuData : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
      
    }

    void OnEnable()
    {
        SetData();
    }
    public void SetData()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
