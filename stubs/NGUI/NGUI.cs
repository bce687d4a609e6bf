// Stand-in for the NGUI plug-in (not available here): the widgets the game's scripts use, as plain
// state that the host's screen prints.
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public Color color = Color.white;
}

public class UI2DSprite : MonoBehaviour { }

public class UICamera : MonoBehaviour { }

public class UISlider : MonoBehaviour
{
    float current;
    /// <summary>Above 1, the value snaps to that many evenly spaced steps.</summary>
    public int numberOfSteps;

    public float value
    {
        get { return current; }
        set
        {
            current = Mathf.Clamp01(value);
            if (numberOfSteps > 1) current = (float)System.Math.Round(current * (numberOfSteps - 1)) / (numberOfSteps - 1);
        }
    }
}

public class UIToggle : MonoBehaviour
{
    bool current;
    /// <summary>Toggles of one group other than 0 are radio buttons: one on turns the others off.</summary>
    public int group;

    public bool value
    {
        get { return current; }
        set
        {
            current = value;
            if (!value || group == 0) return;
            foreach (UIToggle other in Engine.Objects().Select(g => g.GetComponent<UIToggle>()))
                if (other != null && other != this && other.group == group) other.current = false;
        }
    }
}

/// <summary>Lays its children out in a row, cellWidth apart.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 100;

    void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0, 0);
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);
    public OnCenterCallback onCenter;
    public GameObject centeredObject { get; private set; }

    /// <summary>Moves the list so that the child sits in the middle, then tells onCenter.</summary>
    public void CenterOn(Transform target)
    {
        transform.localPosition = new Vector3(-target.localPosition.x, transform.localPosition.y, 0);
        centeredObject = target.gameObject;
        if (onCenter != null) onCenter(target.gameObject);
    }
}
