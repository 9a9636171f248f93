/// <summary>State of a level: 初始 (before play), 运行 (running), 暂停 (paused), GameOver.</summary>
public enum GameState
{
	初始,
	运行,
	暂停,
	GameOver
}
