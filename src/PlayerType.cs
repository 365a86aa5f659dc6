/// <summary>
/// Player states numbered LOAD 0, EMISSION 1, DEATH 2 in declared order.
/// </summary>
public enum PlayerType
{
	LOAD,
	EMISSION,
	DEATH
}
