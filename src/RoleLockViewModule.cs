///****************************************
/// 虾米锁头界面模块
/// 
/// 模块操作：
///     开包时刻
///     返回
///     
/// 模块变量：
///     角色界面
///     包界面
///     
/// 模块流：
///     在结算完后进入
///     开包时刻：触发数据模块进行开包
///     返回：返回结算
///*****************************************/
using System.Collections;
using UnityEngine;
using TimeSpan = System.TimeSpan;

/// <summary>
/// Role lock screen: while the next-day condition is unmet it shows a live countdown and a return
/// button, and once it is met it shows an unlock button that equips the new role.
/// </summary>
public class RoleLockViewModule : EventObserver, Module, ViewModule, ILanguage
{
    /// <summary>
    /// 模块游戏体
    /// </summary>
    public GameObject m_gameObject;

    /// <summary>
    /// 角色界面
    /// </summary>
    private GameObject m_roleView;

    /// <summary>
    /// 角色UI
    /// </summary>
    private GameObject m_role;

    /// <summary>
    /// 锁头的倒数文本
    /// </summary>
    private GameObject m_roleLockLabel;

    /// <summary>
    /// 解锁接口
    /// </summary>
    private GameObject m_roleUnLockButton;
    /// <summary>
    /// 返回按钮
    /// </summary>
    public GameObject m_returnButton;

    /// <summary>
    /// 锁住
    /// </summary>
    private UILabel m_roleLockButtonLabel;
    /// <summary>
    /// Label of the child named "RoleLockLabel1". It is only written by SetWaitGiftLabel, unlike
    /// m_roleLockLabel, which shows the countdown.
    /// </summary>
    private UILabel m_waitGiftLabel;

    private GameObject m_wordback;

    /// <summary>
    /// 游戏存储数据接口
    /// </summary>
    private GameDataModule GetGameDataModule
    {
        // The module is looked up again on every access, never cached.
        get
        {
            return DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME);
        }
    }

    /// <summary>
    /// 创建
    /// </summary>
    public GameObject OnCreate()
    {
        //创建
        m_gameObject = Object.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/RoleLockUI"));

        //收集所有gameobject
        System.Collections.Generic.Dictionary<string, GameObject> m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameObject);

        //获取游戏体
        m_roleView = m_gameobjectDic["RoleView"];
        // The object named "target" in the prefab; ActiveRole plays its rotation tween.
        m_role = m_gameobjectDic["target"];
        m_roleLockLabel = m_gameobjectDic["RoleLockLabel"];
        m_roleUnLockButton = m_gameobjectDic["RoleLockButton"];
        m_roleLockButtonLabel = m_gameobjectDic["RoleLockButtonLabel"].GetComponent<UILabel>();
        m_wordback = m_gameobjectDic["wordback"];
        m_returnButton = m_gameobjectDic["ReturnButton"];
        m_waitGiftLabel = m_gameobjectDic["RoleLockLabel1"].GetComponent<UILabel>();

        return m_gameObject;
    }

    /// <summary>
    /// 打开
    /// </summary>
    public void OnOpen()
    {
        // Showing the role view restarts its rotation tween on every opening, including the
        // re-entry made by Wait when the countdown ends.
        ActiveRole(true);
        UILabel text = m_roleLockLabel.GetComponent<UILabel>();
        // IsNextDay picks one of two states: the unlock button alone, or the return button with
        // the text and a running countdown. The branches show and hide the same objects in
        // opposite ways.
        if (GetGameDataModule.IsNextDay())
        {
            m_roleUnLockButton.SetActive(true);
            m_returnButton.SetActive(false);
            // onClick is assigned, not added, so calling OnOpen again does not stack handlers.
            UIEventListener.Get(m_roleUnLockButton).onClick = OnClickUnlockButton;
            m_wordback.SetActive(false);
        }
        else
        {
            m_roleUnLockButton.SetActive(false);
            m_returnButton.SetActive(true);
            UIEventListener.Get(m_returnButton).onClick = OnClickReturnButton;
            m_wordback.SetActive(true);

            // The text is filled in at once, so the label is correct before the first 0.5 s tick
            // of Wait.
            RestText();
            CoroutineManager.CreateCoroutine(CoroutineManagerType.ROLELOCKVIEWMODULE, Wait());
        }
        OnLanguageChange(DataModuleManager.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE).CurrentLanguage);
    }


    /// <summary>
    /// 关闭
    /// </summary>
    public void OnClose()
    {
        // Stops the countdown loop registered under this key, so a closed view does not keep
        // rescheduling Wait.
        CoroutineManager.DestroyCoroutine(CoroutineManagerType.ROLELOCKVIEWMODULE);
    }

    /// <summary>
    /// SubscribeEvents 订阅事件
    /// </summary>
    public void SubscribeEvents(EventSystem eventSystem)
    {
        eventSystem.SubscribeEvent(EventNames.LANGUAGECHANGE, this);
    }

    /// <summary>
    /// HandleEvent 处理事件
    /// </summary>
    public void HandleEvent(EventObject eventObject)
    {
        // Events that arrive before OnCreate are dropped, because the labels have not been looked
        // up yet.
        if (m_gameObject == null)
        {
            return;
        }

        //接收游戏界面数据
        switch (eventObject.m_eventId)
        {
            case EventNames.LANGUAGECHANGE:
                LanguageType languageType = (LanguageType)eventObject.m_eventObject;
                OnLanguageChange(languageType);
                break;
        }
    }

    public string GetName()
    {
        return ViewNames.ROLELOCK;
    }

    /// <summary>
    /// 激活角色界面
    /// </summary>
    private void ActiveRole(bool active)
    {
        // The rotation tween is started only when the view is shown; hiding the view does not
        // touch it.
        if (active)
        {
            TweenRotation ro = m_role.GetComponent<TweenRotation>();
            ro.PlayForward();
        }
        m_roleView.SetActive(active);
    }

    /// <summary>
    /// Polls every 0.5 s. When the span reaches zero it calls OnOpen, which checks IsNextDay again
    /// and shows the unlock button, or starts a new countdown if that check is still false.
    /// </summary>
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
        TimeSpan _timespan = RestText();
        if (_timespan <= TimeSpan.Zero)
        {
            _timespan = TimeSpan.Zero;
            OnOpen();
        }
        else
        {
            CoroutineManager.CreateCoroutine(CoroutineManagerType.ROLELOCKVIEWMODULE, Wait());
        }
    }

    private TimeSpan RestText()
    {
        // Only Hours, Minutes and Seconds are shown, each padded to two digits: 2 h 3 min 4 s
        // reads "02:03:04".
        TimeSpan timespan = DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME).GetNextDayTimeSpan();
        m_roleLockLabel.GetComponent<UILabel>().text =
        timespan.Hours.ToString("00") + ":" + timespan.Minutes.ToString("00") + ":" + timespan.Seconds.ToString("00");
        return timespan;
    }

    #region 点击事件
    /// <summary>
    /// 点击事件
    /// </summary>
    public void OnClickReturnButton(GameObject obj)
    {
        ViewModuleManager.GetSingleton().CloseView(ViewNames.ROLELOCK);

        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
    }

    /// <summary>
    /// 点击解锁事件
    /// </summary>
    public void OnClickUnlockButton(GameObject obj)
    {
        // The view closes first, and PullNextDay is set before EQUIPNEWROLE is dispatched, so
        // handlers of that event can already read the flag.
        ViewModuleManager.GetSingleton().CloseView(ViewNames.ROLELOCK);
        GetGameDataModule.PullNextDay = true;
        EventSystem.GetSingleton().DispatchEvent(new EventObject(EventNames.EQUIPNEWROLE, null));

        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
    }
    #endregion

    /// <summary>
    /// 或得waitGift文本
    /// </summary>
    private void SetWaitGiftLabel()
    {
        if (m_waitGiftLabel != null)
        {
            m_waitGiftLabel.text = LanguageManager.GetInfoByID(3);
        }
    }
    /// <summary>
    /// 或得RoleLockButton文本
    /// </summary>
    private void SetRoleLockButtonLabel()
    {
        if (m_roleLockButtonLabel != null)
        {
            m_roleLockButtonLabel.text = LanguageManager.GetInfoByID(4);
        }
    }
    #region 国际化
    /// <summary>
    /// Both labels are filled from LanguageManager, which looks up the text itself; the
    /// languageType argument is not read.
    /// </summary>
    public void OnLanguageChange(LanguageType languageType)
    {
        SetWaitGiftLabel();
        SetRoleLockButtonLabel();
    }
    #endregion
}
