/// <summary>
/// State of a swing game round; inRound comes first since nothing sets it at the start.
/// </summary>
public enum GameState
{
	inRound,
	gameover
}
