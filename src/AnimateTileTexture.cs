using UnityEngine;

/// <summary> 
/// Animates the texture along the X Axis
/// Use this to create flowing lava or water
/// The speed is in units per second
/// </summary> 
public class AnimateTileTexture : MonoBehaviour {
	private Material mat;
	public float speed = 0.01f;
	// Use this for initialization
	void Start () {
		// The material is set here and changed in FixedUpdate.
		mat = this.GetComponent<MeshRenderer>().material;
		 
	}
	
	void FixedUpdate () {
		// Offset comes from total elapsed time, not an accumulated sum: speed 0.01 at 10 s gives
		// -0.1.
		mat.mainTextureOffset = new Vector2((-speed*Time.time),0.0f);
 
	}
}
