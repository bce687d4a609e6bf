using UnityEngine;

/// <summary>
/// The player's wallet, stars and settings; UserData loads and saves it.
/// </summary>
[System.Serializable]
public class PlayerData
{
    public Enums.ControlType Control;
    public Enums.Quality Quality;
    public float SoundVolume;
    public float MusicVolume;
    public float Sensitivity;
    // 1 is the normal direction, -1 inverted.
    public int Horizontal;
    public int Vertical;
    public int TotalCoins;
    public int TotalGems;
    public int CollectedStars;
    public int TotalStars;
}
