/// <summary>
/// Names of the data modules.
/// </summary>
public class DataNames
{
	/// <summary>GameDataModule.</summary>
	public const string GAME = "game";
	/// <summary>LanguageDataModule.</summary>
	public const string LANGUAGE = "language";
}
