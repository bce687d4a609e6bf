using UnityEngine;

public class Destoyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Destroys whatever enters this 2D trigger, with no tag or layer check.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(other.name);

        Destroy(other.gameObject);
    }
}
