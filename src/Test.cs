using UnityEngine;


/// <summary>
/// Runs in edit mode too, so the distance to o is logged every editor frame.
/// </summary>
[ExecuteInEditMode]
public class Test : MonoBehaviour {
	public  Transform o;
	// Use this for initialization
	void Start () {
	
	}
	
 
	// Update is called once per frame
	void Update () {
		 
		Debug.Log(Vector3.Distance(o.transform.position, this.transform.position));

	}
}
