/*
 * Message popup: showMessage stores the text, shows it and activates the panel; OnEnable
 * re-applies the stored text, and Ok hides the panel.
 */
using UnityEngine;

public class PopupMessage : MonoBehaviour
{
	public UILabel messageLbl;
	[HideInInspector]
	public string message;
    void Start()
    {
    }
    
    void OnEnable()
    {
    	messageLbl.text = message;
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    public void showMessage(string msg)
    {
    	message = msg;
    	messageLbl.text = message;
        gameObject.SetActive(true);
    }

    public void Ok()
    {
        gameObject.SetActive(false);
    }
}
