/*
 * Serializable holder for one group of level data, defaulting to eight slots.
 */
using UnityEngine;

[System.Serializable]
public class LevelsContainer
{
	public LevelData[] levels = new LevelData[8];
	
}
