/*
 * Fades a sprite out, then destroys its game object; on start, iTween also shrinks it to 0.4 scale
 * and lifts it 0.8 units over one second.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

	
	public SpriteRenderer fadeOutTexture;
	public float fadeSpeed = 0.3f;
	
	private float alpha = 1f;
	private int fadeDir = -1;

	void Update(){
		// With fadeSpeed 0.3, alpha reaches 0 after about 3.3 seconds.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);

		fadeOutTexture.color = new Color(1,1,1, alpha);

		if (alpha <= 0)
		{

			Destroy(this.gameObject);
		}
	}
	
	void fadeIn () {
		fadeDir = -1;
	}
	
	void fadeOut () {
		fadeDir = 1;
	}

	void Start()
	{
		iTween.ScaleTo(this.gameObject, new Vector3(0.4f, 0.4f, 0.4f), 1.0f);
		iTween.MoveBy(this.gameObject, new Vector3(0f, 0.8f, 0f), 1.0f);
		alpha = 1f;
		fadeIn();
	}

	void OnEnable()
	{
		alpha = 1f;
		fadeIn();
	}

}
