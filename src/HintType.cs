/// <summary>The icon an EffectHint shows beside its text; Null shows none.</summary>
public enum HintType
{
	Coins,
	Treasure,
	Oil,
	Detector,
	Null
}
