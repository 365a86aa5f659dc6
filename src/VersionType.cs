/// <summary>
/// Build modes, DEBUG 0 and RELEASE 1 by declaration order.
/// </summary>
public enum VersionType
{
	DEBUG,
	RELEASE
}
