using UnityEngine;

/// <summary>
/// Shared theme colours; the Main colours are used for sprites and the Label colours for labels.
/// </summary>
public class MenuThemeSettings : SingeltonBase<MenuThemeSettings>
{
    public Color MainThemeColor1 = Color.red;
    public Color MainThemeSubColor1 = Color.green;

    public Color LabelColor1 = Color.red;
    public Color LabelSubColor1 = Color.green;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
