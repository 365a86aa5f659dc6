/*
 * Stores the chosen language and a first-login flag in PlayerPrefs, and updates the language from
 * the CHANGE_LANGUAGE_TYPE events it subscribes to.
 */
using UnityEngine;

public class LanguageDataModule : EventObserver, DataModule {
	
	public LanguageDataModule(){
		
	}	

	public bool IsFirstLogin{ 
		get{ 
			var intIsFirstLogin = PlayerPrefs.GetInt ("IsFirstLogin", 1);
			// A missing key reads as 1, so a fresh install counts as a first login until the
			// setter stores 0.
			return intIsFirstLogin == 1 ? true : false;
		}
		set{
			PlayerPrefs.SetInt ("IsFirstLogin", value == true ? 1 : 0);
		}
	}


	public string GetName(){
		return DataNames.LANGUAGE;
	}

	public void SubscribeEvents(EventSystem eventSystem)
	{  
		eventSystem.SubscribeEvent(EventID.CHANGE_LANGUAGE_TYPE,this);
	}

	public void HandleEvent(EventObject eventObject)
	{      
		switch (eventObject.m_eventId)
		{       
		case EventID.CHANGE_LANGUAGE_TYPE:

			LanguageType languageType = (LanguageType)(int)eventObject.m_eventObject;
			CurrentLanguage = languageType;

			break;
		default:
			break;
		}
	}

	public LanguageType CurrentLanguage{
		get{ 
			return (LanguageType)PlayerPrefs.GetInt ("CurrentLanguage", 0);
		}
		set{
			PlayerPrefs.SetInt ("CurrentLanguage" ,(int) value);
		}
	}
}
