/// <summary>
/// Implemented by objects that react when the language changes to languageType.
/// </summary>
public interface ILanguage
{
	void OnLanguageChange(LanguageType languageType);
}
