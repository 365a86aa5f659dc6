/// <summary>
/// Ids of the views' events. A name that means an EventID event takes its value, so that
/// sender and receiver meet.
/// </summary>
public class EventNames
{
	/// <summary>The language changed; payload: the LanguageType.</summary>
	public const int LANGUAGECHANGE = EventID.CHANGE_LANGUAGE_TYPE;
	/// <summary>Payload: the new star total (int).</summary>
	public const int ADDSTAR = EventID.REFRESH_STAR_COUNT;
	/// <summary>Stars were exchanged for a gift.</summary>
	public const int STAREXCHANGE = 101;
	/// <summary>The player asked to unlock a role.</summary>
	public const int UNLOCKROLE = 102;
	/// <summary>Payload: the CameraSizeType to take.</summary>
	public const int CHANGE_CAMERA = 103;
	/// <summary>The next-day role was taken.</summary>
	public const int EQUIPNEWROLE = 104;
}
