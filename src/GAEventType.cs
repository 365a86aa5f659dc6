/// <summary>
/// Event name constants for play and advertisement stages, each string equal to its field name. The
/// fields are static but neither readonly nor const, so any code can reassign them at run time.
/// </summary>
public class GAEventType
{
	public static string PLAYSTART = "PLAYSTART";
	public static string PLAYFINISH = "PLAYFINISH";
	public static string SCORE = "SCORE";

	public static string ADVERTISEMENTLOADJSON_START = "ADVERTISEMENTLOADJSON_START";
	public static string ADVERTISEMENTLOADJSON_END = "ADVERTISEMENTLOADJSON_END";
	public static string ADVERTISEMENTLOADRES_START = "ADVERTISEMENTLOADRES_START";
	public static string ADVERTISEMENTLOADRES_END = "ADVERTISEMENTLOADRES_END";
	public static string ADVERTISEMENTCANSHOW = "ADVERTISEMENTCANSHOW";
	public static string ADVERTISEMENTSUCCESS = "ADVERTISEMENTSUCCESS";
	public static string ADVERTISEMENTCLICK = "ADVERTISEMENTCLICK";
	public static string ADVERTISEMENTCLOSE = "ADVERTISEMENTCLOSE";
}
