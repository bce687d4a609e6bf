/*
 * Keeps references to every menu panel and switches between them by toggling their active state,
 * with a stack of hidden panels for back navigation. ShowMenu pushes the panel it hides and Back
 * pops it to show it again, so every Back call needs an earlier ShowMenu. BackFromGamePlay empties
 * that stack when gameplay ends. Once isReturnFromGamePlay is set, showMenu opens the vehicle menu
 * instead of the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllMenus : SingeltonBase<AllMenus>
{
    public GameObject mainmenu;
    public GameObject settingmenu;
    public GameObject vehiclemenu;
    public GameObject modesmenu;
    public GameObject episodemenu;
    public GameObject levelsmenu;
    public GameObject loading;
    public GameObject loadingmenu;

    public GameObject gameplayui;
    public GameObject pausemenu;
    public GameObject levelfail;
    public GameObject levelcomplete;
    public GameObject PopupMsg;
    public GameObject RatePopup;
    public GameObject ConfirmationMessage;
    public UI2DSprite TapdadAd;
    /// <summary>
    /// Panels hidden by ShowMenu, most recent on top; Pop on an empty stack throws
    /// InvalidOperationException.
    /// </summary>
    Stack<GameObject> MenuStack = new Stack<GameObject>();
	// Use this for initialization
	void Start () 
    {
        mainmenu.SetActive(true);

	}

    // Update is called once per frame
    void Update()
    {

    }

    public void HideMenus()
    {
        mainmenu.SetActive(false);
        vehiclemenu.SetActive(false);
        settingmenu.SetActive(false);
        gameplayui.SetActive(false);
        pausemenu.SetActive(false);
        levelsmenu.SetActive(false);
        levelfail.SetActive(false);
        levelcomplete.SetActive(false);
    }
    [HideInInspector]
    public bool isReturnFromGamePlay;
    public void showMenu()
    {
        if(!isReturnFromGamePlay)
        {
            mainmenu.SetActive(true);
        }
        else
        {
            mainmenu.SetActive(false);
            vehiclemenu.SetActive(true);
            settingmenu.SetActive(false);
            gameplayui.SetActive(false);
            pausemenu.SetActive(false);
            levelfail.SetActive(false);
            levelcomplete.SetActive(false);
        }
    }
    public void ShowMenu(GameObject current, GameObject next)
    {
        current.gameObject.SetActive(false);
        next.gameObject.SetActive(true);
        MenuStack.Push(current);
    }
    public void Back(GameObject current)
    {
        current.SetActive(false);
        MenuStack.Pop().SetActive(true);
    }
    public void Back()
    {

        MenuStack.Pop().SetActive(true);
    }
    public void BackFromGamePlay()
    {
        // Drops the menu history so Back cannot return to panels pushed before the game started.
        MenuStack.Clear();
        loadingmenu.SetActive(true);
    }
}
