/// <summary>
/// Names of the views.
/// </summary>
public class ViewNames
{
	/// <summary>GameStartViewModule.</summary>
	public const string GAME_START_VIEW = "GameStartView";
	/// <summary>ReportViewModule.</summary>
	public const string REPORT_VIEW = "ReportView";
	/// <summary>RoleLockViewModule.</summary>
	public const string ROLELOCK = "RoleLockView";
	/// <summary>ShareViewModule.</summary>
	public const string SHARE = "ShareView";
	/// <summary>ToScoreViewModule.</summary>
	public const string TOSCORE = "ToScoreView";
}
