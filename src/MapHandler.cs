using UnityEngine;

/// <summary>
/// Keeps a minimap camera, player icon or marker over its target on the x-z plane, while keeping
/// its own height.
/// </summary>
public class MapHandler : MonoBehaviour {

    //set target on inspector if agent is not to be automatically identified
    public Transform target;

    //True if its the camera in Mini Map UI as we want it be northern view (90 degrees)
    public  bool isCamera = false;
    public  bool isPlayer = false;

    //Tag defined for othere indicators such as Flag
    public string TargetTag;

    /// <summary>
    /// Only RegularPlacement uses this, so it must be set on markers that are neither camera nor
    /// player.
    /// </summary>
    public Camera mapCamera;

    /// <summary>
    /// Invoke looks methods up by name, so renaming FindTargets or SetTargetIndicator would stop
    /// them being called, with no compile error.
    /// </summary>
    void OnEnable()
    {  
        //disable camera until we identify target
        if (isCamera)
        {  GetComponent<Camera>().enabled = false; }
        
        //This allows for late initialization of Target so as to ensure that Player game object is availale to assign.
        if (isCamera || isPlayer) { Invoke("FindTargets", 2f); }

        //This for Icons like flag
        else { Invoke("SetTargetIndicator", 2f); }
       
    }

  
    private   void FindTargets()
    { 
        //for player
        target = GameStartManager.Player.transform;

        //Now we can enable camera
        if (isCamera) { GetComponent<Camera>().enabled = true; }
    }

    public   void SetTargetIndicator()
    {   
        // Uses the first object with the tag. If none exists the lookup gives null and .transform
        // throws.
        target = GameObject.FindGameObjectWithTag(TargetTag).transform;
    }

	void LateUpdate () {
       
        //Only when Target is assigned.
        if (target != null)
        {
            //Player or Camera rest.
            if (isPlayer || isCamera) { this.transform.position = new Vector3 (target.transform.position.x, this.transform.position.y, target.transform.position.z); this.transform.localEulerAngles = new Vector3(90f, target.transform.localEulerAngles.y, 0); }
            //Flag or Mission item
            else
            {
                RegularPlacement();
            }
        }
    }

    /// <summary>
    /// Viewport coordinates run 0 to 1, so clamping keeps markers 5% inside the edges: a target far
    /// right sits at x 0.95. The depth in z is kept, so the point maps back to the same distance
    /// from the camera.
    /// </summary>
    void RegularPlacement()
    {
        //Set co-ordinates to same as target
        this.transform.position = new Vector3(target.transform.position.x, this.transform.position.y, target.transform.position.z);

        //get position in view port
        Vector3 pos = mapCamera.WorldToViewportPoint(this.transform.position);

        //go to side of screen if outside view area.
        pos.x = Mathf.Clamp(pos.x, 0.05f, 0.95f);
            
        //go to top or bottom if outside view area.
        pos.y = Mathf.Clamp(pos.y, 0.05f, 0.95f);

        //set position
        this.transform.position = mapCamera.ViewportToWorldPoint(pos);  
    }
}
