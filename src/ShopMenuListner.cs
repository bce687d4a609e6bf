/*
 * Coin shop panel: InitData fills the coin total and the five package price and amount labels,
 * once, from Start.
 */
using UnityEngine;

public class ShopMenuListner : MonoBehaviour
{
    public UILabel totalCoins;
    public UILabel[] packagePrices = new UILabel[5];
    public UILabel[] packageAmount = new UILabel[5];
    
    // Use this for initialization
    void Start()
    {
        InitData();
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    public void InitData()
    {
        totalCoins.text = UserData.totalCoins.ToString();
        // The loop is fixed at five, so both label arrays and both package tables need at least
        // five entries.
        for(int i = 0;i < 5;i++)
        {
            packagePrices[i].text = MetaData.inappPackagesPrices[i].ToString();
            packageAmount[i].text = "+" + SingeltonBase<MetaData>.Instance.inappPackegesAmount[i].ToString();
        }
    }
    
    public void HideShop()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
    }
    
    public void PurchaseCoins(string packageNo)
    {
        // PurchaseCoins does not use packageNo; it only plays the click sound.
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
    }
}
