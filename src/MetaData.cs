using UnityEngine;

/// <summary>
/// Ad unit ids and the coin packages of the shop.
/// </summary>
public class MetaData : SingeltonBase<MetaData>
{
    public static string BANNERS_AD_UNIT_ID = "YOUR_ADMOB_BANNER_ID";
    public static string INTERSTISIALS_AD_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_ID";

    public static float[] inappPackagesPrices = { 0.99f, 1.99f, 4.99f, 9.99f, 19.99f };
    public int[] inappPackegesAmount = { 500, 1200, 3500, 8000, 20000 };
}
