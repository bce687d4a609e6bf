/*
 * Tints the attached UILabel from the shared MenuThemeSettings colours every frame, in the editor
 * as well; the first flag wins, and with neither flag set the colour is left alone.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MenuThemeLabel : MonoBehaviour
{
    public bool MainThemeColor_1;
    public bool MainThemeSubColor_1;

    // Update is called once per frame
    void Update()
    {

        if (MainThemeColor_1)
        {
            GetComponent<UILabel>().color = SingeltonBase<MenuThemeSettings>.Instance.LabelColor1;
        }
        else if (MainThemeSubColor_1)
        {
            GetComponent<UILabel>().color = SingeltonBase<MenuThemeSettings>.Instance.LabelSubColor1;
        }

    }
}
