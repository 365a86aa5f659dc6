/// <summary>
/// Ids of the game's events.
/// </summary>
public class EventID
{
	/// <summary>A round starts.</summary>
	public const int GAME_BEGIN = 1;
	/// <summary>A box was taken; payload: the box count (int).</summary>
	public const int TRIGGER_BOX = 2;
	/// <summary>A coin was taken; payload: the coin count (int).</summary>
	public const int TRIGGER_COIN = 3;
	/// <summary>Payload: the new star total (int).</summary>
	public const int REFRESH_STAR_COUNT = 4;
	/// <summary>Payload: the chosen LanguageType.</summary>
	public const int CHANGE_LANGUAGE_TYPE = 5;
	/// <summary>The score was recomputed.</summary>
	public const int GAME_REFRESH_ALL_COUNT = 6;
	/// <summary>The round ends; payload: a GameType.</summary>
	public const int GAME_RESULT = 7;
	/// <summary>How the round ended; payload: an OverType.</summary>
	public const int OVER_TYPE = 8;
}
