/// <summary>
/// Names the states of GameApp are registered under.
/// </summary>
public class StateNames
{
    /// <summary>
    /// The state that plays the rounds.
    /// </summary>
    public const string GAME = "game";
}
