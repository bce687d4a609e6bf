/*
 * Holds the transform where the level's player starts.
 */
using UnityEngine;

[System.Serializable]
public class LevelData : MonoBehaviour {

	public Transform startingPosition;

	void OnDrawGizmos()
	{
	}
}
