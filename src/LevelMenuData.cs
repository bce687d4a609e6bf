/*
 * Shows the player's total coins whenever the panel is enabled; SetData can be called again to
 * refresh the label.
 */
using UnityEngine;

public class LevelMenuData : MonoBehaviour
{
    public UILabel coinsLbl;
    
    public void Start()
    {

    }
    
    void OnEnable()
    {
        SetData();   
    }
    
    public void SetData()
    {
        coinsLbl.text = UserData.totalCoins.ToString();
    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
