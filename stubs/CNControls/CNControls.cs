// Stand-in for the CN Controls joystick plug-in (not available here): the axes are the ones the
// host's set command gives.
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
    public Vector2 axis;

    public float GetAxis(string axisName)
    {
        return axisName == "Horizontal" ? axis.x : axisName == "Vertical" ? axis.y : 0;
    }
}

public class CNJoystick : CNAbstractController { }

public class CNTouchpad : CNAbstractController { }
