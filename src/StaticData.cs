/// <summary>
/// Process-wide game state, GameUI by default, and a touch-move switch that starts true.
/// </summary>
public class StaticData
{
    public enum GameState
    {
        GameUI,
        help
    }
    public static GameState currentGameState;
    public static bool isCanTouchMove = true;
}
