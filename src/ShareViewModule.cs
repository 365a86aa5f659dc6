using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Share panel over the report: shares the game's text or a screenshot, or closes.
/// </summary>
public class ShareViewModule : EventObserver, Module, ViewModule, ILanguage
{
    private GameObject m_gameObject;
    private UILabel m_shareTextLabel;
    private UILabel m_shareImageLabel;
    private UILabel m_closeLabel;

    /// <summary>
    /// Creates the panel from its prefab.
    /// </summary>
    public GameObject OnCreate()
    {
        m_gameObject = Object.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/ShareUI"));
        Dictionary<string, GameObject> gameobjectDic = ViewTools.collectAllGameObjects(m_gameObject);
        m_shareTextLabel = gameobjectDic["ShareTextButtonLabel"].GetComponent<UILabel>();
        m_shareImageLabel = gameobjectDic["ShareImageButtonLabel"].GetComponent<UILabel>();
        m_closeLabel = gameobjectDic["CloseButtonLabel"].GetComponent<UILabel>();
        UIEventListener.Get(gameobjectDic["ShareTextButton"]).onClick = OnClickShareText;
        UIEventListener.Get(gameobjectDic["ShareImageButton"]).onClick = OnClickShareImage;
        UIEventListener.Get(gameobjectDic["CloseButton"]).onClick = OnClickClose;
        return m_gameObject;
    }

    /// <summary>
    /// Labels the buttons in the current language.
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
    /// Relabels the panel once it exists.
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
        return ViewNames.SHARE;
    }

    #region 点击事件
    /// <summary>
    /// Shares the game's text, then closes.
    /// </summary>
    public void OnClickShareText(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
        ShareUtils.m_builder.OnShareText();
        ViewModuleManager.GetSingleton().CloseView(ViewNames.SHARE);
    }

    /// <summary>
    /// Shares a screenshot, then closes.
    /// </summary>
    public void OnClickShareImage(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
        ShareUtils.m_builder.CaptureScreenshot();
        // The delay lets the screenshot file be written before it is shared.
        ShareUtils.m_builder.OnShareImage(0.5f);
        ViewModuleManager.GetSingleton().CloseView(ViewNames.SHARE);
    }

    /// <summary>
    /// Closes the panel.
    /// </summary>
    public void OnClickClose(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
        ViewModuleManager.GetSingleton().CloseView(ViewNames.SHARE);
    }
    #endregion

    #region 国际化
    /// <summary>
    /// Writes the button labels in the current language.
    /// </summary>
    public void OnLanguageChange(LanguageType languageType)
    {
        m_shareTextLabel.text = LanguageManager.GetInfoByID(30);
        m_shareImageLabel.text = LanguageManager.GetInfoByID(31);
        m_closeLabel.text = LanguageManager.GetInfoByID(32);
    }
    #endregion
}
