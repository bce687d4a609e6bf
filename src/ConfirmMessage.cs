/*
 * Confirmation dialog that shows its message when enabled. Yes sends "confirmed" to the caller and
 * then hides the dialog, while No only hides it.
 */
using UnityEngine;

public class ConfirmMessage : MonoBehaviour 
{
    public UILabel messageLbl;
    [HideInInspector]
    public string message;

    [HideInInspector]
    public GameObject caller;
	// Use this for initialization
	void Start () 
    {

	}
    void OnEnable()
    {
        // The message is copied only here, so callers set message before activating the dialog.
        messageLbl.text = message;
    }
	// Update is called once per frame
	void Update () 
    {	}
    public void Yes()
    {
        SoundManager.Instance.PlayButtonPressSound();
        
        // SendMessage calls a method named confirmed on the components of caller.
        caller.SendMessage("confirmed");
        gameObject.SetActive(false);
    }
    public void No()
    {
        SoundManager.Instance.PlayButtonPressSound();
        gameObject.SetActive(false);
    }
}
