/// <summary>
/// Release channels; UmengUtils passes the value's name as the analytics channel id.
/// </summary>
public enum ChannelType
{
	Android,
	Ios
}
