/*
 * Looks up localized strings in the language comparison table and picks a starting language on
 * first launch. GetInfoByID fetches one row by id and returns that row's column for the requested
 * language; the one-argument form uses the language stored in LanguageDataModule.
 * SetLanguageForFirstLogin maps the device language to a LanguageType, broadcasts it as
 * CHANGE_LANGUAGE_TYPE, which LanguageDataModule handles by saving it, then clears the first-login
 * flag.
 */
using LocalModels;
using LocalModels.Bean;
using UnityEngine;

public class LanguageManager {
	public LanguageManager() {

	}
		
	/// <summary>
	/// Gets the game data module.
	/// </summary>
	/// <value>The game data module.</value>
	private static LanguageDataModule GetLanguageDataModule{
		get{
			return Singleton<DataModuleManager>.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE);
		}
	}

	/// <summary>
	/// Gets the info by identifier.
	/// </summary>
	/// <returns>The info by identifier.</returns>
	/// <param name="languageType">Language type.</param>
	/// <param name="id">Identifier.</param>
	public static string GetInfoByID(LanguageType languageType, int id){
		string finallyString = string.Empty;
		// One row holds every language's text for this id; the switch below only picks its column.
		LocalModels.Bean.Language_ComparisonTable resultData = Singleton<LocalModelManager>.GetSingleton().GetLanguage_ComparisonTableModelInstance().GetElementById(id);
		switch(languageType){
		case LanguageType.ENGLISH:
			 finallyString = resultData.english;		
			break;
		case LanguageType.CHINESE:
			 finallyString = resultData.chinese;		
			break;
		case LanguageType.ITALIAN:
			 finallyString = resultData.italian;		
			break;
		case LanguageType.SPANISH:
			 finallyString = resultData.spanish;		
			break;
		case LanguageType.ARABIC:
			 finallyString = resultData.arabic;		
			break;
		case LanguageType.PORTUGUESE:
			 finallyString = resultData.portuguese;		
			break;
		case LanguageType.GERMAN:
			 finallyString = resultData.german;		
			break;
		case LanguageType.RUSSIAN:
			 finallyString = resultData.russian;		
			break;
		case LanguageType.JAPANESE:
			 finallyString = resultData.japanese;		
			break;
		case LanguageType.KOREAN:
			 finallyString = resultData.korean;		
			break;
		case LanguageType.FRENCH:
			 finallyString = resultData.french;		
			break;
		case LanguageType.TRADITIONALCHINESE:
			 finallyString = resultData.traditionalchinese;		
			break;
		default:
			 // Any LanguageType not listed above falls back to the English column.
			 finallyString = resultData.english;		
			break;
		}
		return finallyString;
	}

	public static string GetInfoByID(int id){
		// Reads the saved language on every call, so a change applies to the next lookup.
		return GetInfoByID (GetLanguageDataModule.CurrentLanguage, id);
	}



	public static void SetLanguageForFirstLogin(){
		// The body runs once per install, because the flag is cleared after the event is sent and
		// later calls then do nothing.
		if(GetLanguageDataModule.IsFirstLogin){
			LanguageType type = LanguageType.ENGLISH;
			SystemLanguage systemLanguageType = AdmobSDKScript.m_builder.GetSystemLanguage();
			switch(systemLanguageType){
			case SystemLanguage.English:
				type = LanguageType.ENGLISH;
				break;
			case SystemLanguage.Italian:
				type = LanguageType.ITALIAN;
				break;
			case SystemLanguage.Spanish:
				type = LanguageType.SPANISH;
				break;
			case SystemLanguage.Arabic:
				type = LanguageType.ARABIC;
				break;
			case SystemLanguage.Portuguese:
				type = LanguageType.PORTUGUESE;
				break;
			// Both the generic Chinese and the simplified Chinese device settings map to CHINESE,
			// while traditional Chinese gets its own type below.
			case SystemLanguage.ChineseSimplified:
				type = LanguageType.CHINESE;
				break;
			case SystemLanguage.Chinese:
				type = LanguageType.CHINESE;
				break;
			case SystemLanguage.German:
				type = LanguageType.GERMAN;
				break;
			case SystemLanguage.Russian:
				type = LanguageType.RUSSIAN;
				break;
			case SystemLanguage.Japanese:
				type = LanguageType.JAPANESE;
				break;
			case SystemLanguage.Korean:
				type = LanguageType.KOREAN;
				break;
			case SystemLanguage.French:
				type = LanguageType.FRENCH;
				break;
			case SystemLanguage.ChineseTraditional:
				type = LanguageType.TRADITIONALCHINESE;
				break;
			// Any unlisted device language defaults to English.
			default:
				type = LanguageType.ENGLISH;
				break;
			}
			// Sent before the flag is cleared, and LanguageDataModule stores the choice when it
			// handles this event.
			Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject(EventID.CHANGE_LANGUAGE_TYPE, type));  
			GetLanguageDataModule.IsFirstLogin = false;
		}
	}

}
