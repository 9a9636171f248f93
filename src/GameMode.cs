/// <summary>The level list (Normal) or the free-roaming treasure hunt.</summary>
public enum GameMode
{
	Normal,
	Treasure_hunt
}
