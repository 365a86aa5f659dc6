/// <summary>
/// Game phases numbered LOAD 0, STARUP 1, OVER 2 in declared order.
/// </summary>
public enum GameType
{
	LOAD,
	STARUP,
	OVER
}
