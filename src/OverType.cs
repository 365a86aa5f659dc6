public enum OverType
{
	/// <summary>
	/// CRASH_OVER is 0, the default when no reason is set.
	/// </summary>
	CRASH_OVER,//坠毁结束
	DELAY_OVER//延时结束
}
