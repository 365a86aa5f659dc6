public enum RoleLockType
{
	/// <summary>
	/// Numbered by position; MORROW_UNLOCKED is 0, the default value.
	/// </summary>
	MORROW_UNLOCKED,//下一天解锁
	UNLOCKED,//已解锁
	CANNOT_UNLOCK,//无法解锁
	CAN_UNLOCK//可以解锁
}
