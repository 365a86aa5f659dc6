using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rating prompt: Rate records the rating and opens the store page, Later only closes.
/// </summary>
public class ToScoreViewModule : EventObserver, Module, ViewModule, ILanguage
{
    private GameObject m_gameObject;
    private UILabel m_titleLabel;
    private UILabel m_rateLabel;
    private UILabel m_laterLabel;

    /// <summary>
    /// Creates the prompt from its prefab.
    /// </summary>
    public GameObject OnCreate()
    {
        m_gameObject = Object.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/ToScoreUI"));
        Dictionary<string, GameObject> gameobjectDic = ViewTools.collectAllGameObjects(m_gameObject);
        m_titleLabel = gameobjectDic["TitleLabel"].GetComponent<UILabel>();
        m_rateLabel = gameobjectDic["RateButtonLabel"].GetComponent<UILabel>();
        m_laterLabel = gameobjectDic["LaterButtonLabel"].GetComponent<UILabel>();
        UIEventListener.Get(gameobjectDic["RateButton"]).onClick = OnClickRate;
        UIEventListener.Get(gameobjectDic["LaterButton"]).onClick = OnClickLater;
        return m_gameObject;
    }

    /// <summary>
    /// Labels the prompt in the current language.
    /// </summary>
    public void OnOpen()
    {
        OnLanguageChange(DataModuleManager.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE).CurrentLanguage);
    }

    /// <summary>
    /// Nothing to stop on close.
    /// </summary>
    public void OnClose()
    {
    }

    /// <summary>
    /// Listens to language changes.
    /// </summary>
    public void SubscribeEvents(EventSystem eventSystem)
    {
        eventSystem.SubscribeEvent(EventNames.LANGUAGECHANGE, this);
    }

    /// <summary>
    /// Relabels the prompt once it exists.
    /// </summary>
    public void HandleEvent(EventObject eventObject)
    {
        if (m_gameObject == null)
        {
            return;
        }

        switch (eventObject.m_eventId)
        {
            case EventNames.LANGUAGECHANGE:
                OnLanguageChange((LanguageType)eventObject.m_eventObject);
                break;
        }
    }

    /// <summary>
    /// The view's name in ViewModuleManager.
    /// </summary>
    public string GetName()
    {
        return ViewNames.TOSCORE;
    }

    #region 点击事件
    /// <summary>
    /// Records the rating, opens the game's store page and closes.
    /// </summary>
    public void OnClickRate(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
        DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME).IsRated = true;
        AdmobSDKScript.m_builder.JumpToGp(Application.identifier);
        ViewModuleManager.GetSingleton().CloseView(ViewNames.TOSCORE);
    }

    /// <summary>
    /// Closes the prompt.
    /// </summary>
    public void OnClickLater(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
        ViewModuleManager.GetSingleton().CloseView(ViewNames.TOSCORE);
    }
    #endregion

    #region 国际化
    /// <summary>
    /// Writes the texts in the current language.
    /// </summary>
    public void OnLanguageChange(LanguageType languageType)
    {
        m_titleLabel.text = LanguageManager.GetInfoByID(27);
        m_rateLabel.text = LanguageManager.GetInfoByID(28);
        m_laterLabel.text = LanguageManager.GetInfoByID(29);
    }
    #endregion
}
