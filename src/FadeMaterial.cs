/*
 * Makes a material's alpha swing between opaque and transparent, keeping the colour it had at
 * start.
 */
using UnityEngine;
using System.Collections;

public class FadeMaterial : MonoBehaviour {

	public Material mat;
	private Color col;
	public float fadeSpeed = 0.3f;
	
	private float alpha = 1f;
	private int fadeDir = -1;
	// Use this for initialization
	void Start () {
		col = mat.color;
	}
	

	void Update () {
		StartCoroutine("fading");
	}

	/// <summary>
	/// Update starts one of these each frame; each makes one step after a zero wait, and the
	/// direction flips at 0 or 1.
	/// </summary>
	IEnumerator fading () {

		yield return new WaitForSeconds (0);

		alpha += fadeDir * fadeSpeed * Time.deltaTime;  
 
		alpha = Mathf.Clamp01 (alpha);
	 
	 
		mat.color = new Color(col.r, col.g, col.b, alpha);

		if (alpha <= 0)
		{
			fadeOut ();
		}
		if (alpha >= 1)
		{
			fadeIn ();
		}

	}

	void fadeIn () {
		fadeDir = -1;
	}
	
	void fadeOut () {
		fadeDir = 1;
	}
}
