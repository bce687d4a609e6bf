/*
 * Shows or hides this component's own game object through two public calls.
 */
using UnityEngine;

public class EnableDisable : MonoBehaviour {

    public void Enable()
    {
        this.gameObject.SetActive(true);
    }

    public void Disable()
    {
        this.gameObject.SetActive(false);
    }
}
