using UnityEngine;

/// <summary>
/// The two ways to play: the level list (Normal) and the free-roaming treasure hunt.
/// </summary>
public enum GameMode
{
	Normal,
	Treasure_hunt
}
