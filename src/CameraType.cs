public enum CameraType
{
	/// <summary>
	/// NULL is 0, so an unset field means no camera mode.
	/// </summary>
	NULL,
	LOOKCANNON,//看着炮塔
	LOOKPLAYER,//看着玩家
	SHAKE
}
