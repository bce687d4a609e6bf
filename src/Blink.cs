using UnityEngine;
using System.Collections;

public class Blink : MonoBehaviour {

	public GameObject target;
		public float  onTime = 0.5f; // Time visible (in seconds)
		public float  offTime = 0.3f; // Time invisible (in seconds)

		void OnEnable () {
			// The coroutine is started by name so OnDisable can stop it with the same string.
			StartCoroutine("blinkit");
		}

		void OnDisable () {
			StopCoroutine("blinkit");
		}

		IEnumerator blinkit () { // Declare IEnumerator function
	
			while (true) { // Infinite loop
				yield return new WaitForSeconds (offTime);
				target.SetActive (false);
				yield return new WaitForSeconds (onTime);
				target.SetActive (true);
			}
		
		}
 
}
