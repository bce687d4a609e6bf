/*
 * Tints the attached UISprite with the main theme colours every frame, in the editor as well;
 * MainThemeColor_1 takes priority, and with no flag set the sprite's colour is unchanged.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MenuThemeSprite : MonoBehaviour
{
    public bool MainThemeColor_1;
    public bool MainThemeSubColor_1;

    // Update is called once per frame
    void Update()
    {

        if (MainThemeColor_1)
        {
            GetComponent<UISprite>().color = SingeltonBase<MenuThemeSettings>.Instance.MainThemeColor1;
        }
        else if (MainThemeSubColor_1)
        {
            GetComponent<UISprite>().color = SingeltonBase<MenuThemeSettings>.Instance.MainThemeSubColor1;
        }

    }
}
