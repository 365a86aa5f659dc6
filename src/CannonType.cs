/// <summary>
/// Cannon states, with implicit values UNLOAD 0, LOAD 1, EMISSION 2.
/// </summary>
public enum CannonType
{
	UNLOAD,
	LOAD,
	EMISSION
}
