using UnityEngine;

/// <summary>
/// The game's log.
/// </summary>
public class Debuger
{
	/// <summary>
	/// Writes the message to the engine's log.
	/// </summary>
	public static void Log(string message)
	{
		Debug.Log(message);
	}
}
