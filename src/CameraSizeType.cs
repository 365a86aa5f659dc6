public enum CameraSizeType
{
	/// <summary>
	/// Numbered by position; ENLARGE is 0, the default.
	/// </summary>
	ENLARGE,//扩大
	NARROW,//缩小
	START,
	OVER
}
