/// <summary>
/// What the game is doing. GameStateManager holds the current value.
/// </summary>
public enum GameState
{
    Intro,
    Playing,
    Dead
}
