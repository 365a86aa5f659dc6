/// <summary>
/// Event ids as an enum; each value is the EventID it stands for.
/// </summary>
public enum EventEnumType
{
	/// <summary>
	/// The round's result, the same event as EventID.GAME_RESULT.
	/// </summary>
	GameStateEvent = EventID.GAME_RESULT
}
