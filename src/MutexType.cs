/// <summary>
/// Two mutex modes, where NONE_MUTEX is 0 and MUTEX_ONE is 1.
/// </summary>
public enum MutexType { NONE_MUTEX, MUTEX_ONE }
