public enum LanguageType
{
	/// <summary>
	/// Numbered by position; ENGLISH is 0, the default value.
	/// </summary>
	ENGLISH,//英文
	ITALIAN,
	SPANISH,//西班牙
	ARABIC,//阿拉伯
	PORTUGUESE,//葡萄牙
	CHINESE, //中文（简体）
	GERMAN, //德文
	RUSSIAN, //俄罗斯
	JAPANESE, //日语
	KOREAN, //韩语
	FRENCH, //法语
	TRADITIONALCHINESE,//中文（繁体）
}
