///******************************************
/// 数据上报模块
/// 模块变量：
///     分数
/// 模块流：
///     刚进入显示data数据
///*****************************************/
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TimeSpan = System.TimeSpan;
using LocalModels;

public class ReportViewModule : EventObserver, Module, ViewModule, ILanguage
{
    /// <summary>
    /// Root of the ScoreUI prefab instance created in OnCreate; HandleEvent uses a null value here
    /// to ignore events that arrive before the view exists.
    /// </summary>
    private GameObject m_gameobject;

    /// <summary>
    /// Maps child object names to objects, built once in OnCreate; every later lookup by name
    /// depends on the prefab holding a child with that exact name.
    /// </summary>
    private Dictionary<string, GameObject> m_gameobjectDic;
    /// <summary>
    /// 分数
    /// </summary>
    public GameObject Score;
    private GameObject newbest;
    /// <summary>
    /// 分数数字
    /// </summary>
    public UILabel ScoreNumber;
    //最佳数字
    private UILabel BestNumber;
    /// <summary>
    /// 重新开始
    /// </summary>
    private UISprite Restart;

    private GameObject m_effectStarUI;
    private UILabel m_bestLabel;
    private UILabel m_shareButtonLabel;

    /// <summary>
    /// Holds one entry for each of the four gift buttons, keyed by type, so ActiveButton and
    /// ActiveButtons can show or hide them together by looping over the map.
    /// </summary>
    private Dictionary<ButtonType, Button> m_buttons = new Dictionary<ButtonType, Button>();

    private GameObject Effect_lihua;


    /// <summary>
    /// NULL has no entry in m_buttons; it stands for the state where all gift buttons are hidden
    /// and Restart is centred.
    /// </summary>
    enum ButtonType
    {
        PACKAGE, ADDSTAR, UNPACKAGE, UNLOCK, NULL
    };

    /// <summary>
    /// Groups the four child objects that make up one gift button, so each state in
    /// SwitchButtonType can reach its root, centre, icon and label through a single entry.
    /// </summary>
    private class Button
    {
        public GameObject m_button;
        public GameObject m_center;
        public GameObject m_sprite;
        public GameObject m_text;
    }

    /// <summary>
    /// 游戏存储数据接口
    /// </summary>
    public GameDataModule GetGameDataModule()
    {
        return DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME);
    }

    //设置当前界面数据
    private void SetData()
    {
        // AllCount is cast to int before it is written into the score label.
        ScoreNumber.text = (int)GetGameDataModule().AllCount + "";
        // SaveHistoryScore returns true when this round's score is stored as a new best; that
        // result picks between the new-best display (sound, banner, fireworks) and the plain score
        // display.
        if (GetGameDataModule().SaveHistoryScore())
        {
            //newbestwave
            AudioPlayer.Builder().PlayAudio("Pack/Music/NewBestWave");
            //Newbestgaizhang
            CoroutineManager.CreateCoroutine(CoroutineManagerType.AUDIO, playAudio());
            // newbest and Score are switched in opposite directions, so only one heading is ever
            // visible at a time.
            newbest.SetActive(true);
            Score.SetActive(false);
            ParticleSystemTool.Play(Effect_lihua);
        }
        else
        {
            newbest.SetActive(false);
            Score.SetActive(true);
            // The fireworks object is switched off here so that an effect from an earlier new-best
            // round does not stay visible.
            Effect_lihua.SetActive(false);
        }
        // This is read after SaveHistoryScore, so on a new best the label already shows the score
        // that was just saved.
        BestNumber.text = GetGameDataModule().HistoryScore().ToString();
    }

    private IEnumerator playAudio()
    {
        // Waits 0.3 s so the second new-best sound comes after the first one started in SetData
        // rather than on top of it.
        yield return new WaitForSeconds(0.3f);
        AudioPlayer.Builder().PlayAudio("Pack/Music/Newbestgaizhang");
    }

    /// <summary>
    /// 创建
    /// </summary>
    public GameObject OnCreate()
    {
        //创建
        m_gameobject = Object.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/ScoreUI"));

        //收集所有gameobject
        m_gameobjectDic = ViewTools.collectAllGameObjects(m_gameobject);

        // All the lookups below use the dictionary indexer, which throws KeyNotFoundException if
        // the prefab has no child with that name.
        Score = m_gameobjectDic["Score"];
        newbest = m_gameobjectDic["newbest"];
        ScoreNumber = m_gameobjectDic["ScoreNumber"].GetComponent<UILabel>();
        BestNumber = m_gameobjectDic["BestNumber"].GetComponent<UILabel>();

        Restart = m_gameobjectDic["Restart"].GetComponent<UISprite>();

        m_effectStarUI = m_gameobjectDic["Effect_star_ui"];
        m_bestLabel = m_gameobjectDic["Best"].GetComponent<UILabel>();
        m_shareButtonLabel = m_gameobjectDic["ShareButtonLabel"].GetComponent<UILabel>();

        Effect_lihua = m_gameobjectDic["Effect_lihua"];

        // Dictionary.Add throws on a duplicate key, so OnCreate must run only once per instance of
        // this module.
        m_buttons.Add(ButtonType.PACKAGE, new Button
        {
            m_button = m_gameobjectDic["Package"],
            m_center = m_gameobjectDic["PackageCenter"],
            m_sprite = m_gameobjectDic["PackageSprite"],
            m_text = m_gameobjectDic["PackageLabel"]
        });
        m_buttons.Add(ButtonType.ADDSTAR, new Button
        {
            m_button = m_gameobjectDic["AddStar"],
            m_center = m_gameobjectDic["AddStarCenter"],
            m_sprite = m_gameobjectDic["AddStarSprite"],
            m_text = m_gameobjectDic["AddStarLabel"]
        });
        m_buttons.Add(ButtonType.UNPACKAGE, new Button
        {
            m_button = m_gameobjectDic["UnPackage"],
            m_center = m_gameobjectDic["UnPackageCenter"],
            m_sprite = m_gameobjectDic["UnPackageSprite"],
            m_text = m_gameobjectDic["UnPackageLabel"]
        });
        m_buttons.Add(ButtonType.UNLOCK, new Button
        {
            m_button = m_gameobjectDic["Unlock"],
            m_center = m_gameobjectDic["UnlockCenter"],
            m_sprite = m_gameobjectDic["UnlockSprite"],
            m_text = m_gameobjectDic["UnlockLabel"]
        });
        //点击事件
        UIEventListener.Get(Restart.gameObject).onClick = onClickRestart;
        // onClick is assigned rather than added to, so each of these calls replaces any earlier
        // handler on that object.
        UIEventListener.Get(m_gameobjectDic["Package"]).onClick = OnClickPackage;
        UIEventListener.Get(m_gameobjectDic["Unlock"]).onClick = OnClickUnLock;
        UIEventListener.Get(m_gameobjectDic["ShareButton"]).onClick = OnClickShare;


        return m_gameobject;
    }

    /// <summary>
    /// 打开
    /// </summary>
    public void OnOpen()
    {
        // 设置当前界面数据
        SetData();

        // The count goes up after SetData, and the gift check below compares this new value; if
        // TimeGiftRound is 3, the third opening is the first one to show a gift button.
        GetGameDataModule().BoardCount++;

        // The view named by TOSCORE opens on top of this one when the data module asks for it, and
        // this view still finishes its own setup afterwards.
        if (GetGameDataModule().IsOpenToScoreViewModule())
        {
            ViewModuleManager.GetSingleton().OpenView(ViewNames.TOSCORE);
        }

        // Each tween is reset and replayed so the entrance animation runs again on every opening,
        // not just the first.
        UITweener[] uiTween = m_gameobject.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < uiTween.Length; i++)
        {
            uiTween[i].ResetToBeginning();
            uiTween[i].PlayForward();
        }

        m_effectStarUI.SetActive(false);

        // Gift buttons appear only once enough rounds have been played and the package sequence is
        // not finished; in every other case the else branch hides them all and clears the latch.
        if (GetGameDataModule().BoardCount >= LocalModelManager.GetSingleton().GetTimegift_configModelInstance().GetElementById(1).TimeGiftRound && !GetGameDataModule().IsFinishPackage())
        {
            // IsOpenTimePackage works as a latch: GetLastLoginTime runs only on the first opening
            // after the gift area becomes visible, and stays skipped until the else branch clears
            // the flag.
            if (!GetGameDataModule().IsOpenTimePackage)
            {
                GetGameDataModule().GetLastLoginTime();
                GetGameDataModule().IsOpenTimePackage = true;
            }

            // Order of choice: if something is unlocked, show UNLOCK; if not, show PACKAGE when a
            // package can be opened now, and otherwise show the UNPACKAGE countdown.
            bool isHaveUnlocked = GetGameDataModule().IsHaveUnlocked();
            if (!isHaveUnlocked)
            {
                bool isCanPackage = DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME).IsCanPackage();
                if (isCanPackage)
                {
                    SwitchButtonType(ButtonType.PACKAGE);
                }
                else
                {
                    SwitchButtonType(ButtonType.UNPACKAGE);
                }
            }
            else
            {
                SwitchButtonType(ButtonType.UNLOCK);
            }
        }
        else
        {
            SwitchButtonType(ButtonType.NULL);
            GetGameDataModule().IsOpenTimePackage = false;
        }
        // Labels are refreshed on every opening with the current language, because a language
        // change while the view is closed is seen only through HandleEvent.
        OnLanguageChange(DataModuleManager.GetSingleton().GetDataModule<LanguageDataModule>(DataNames.LANGUAGE).CurrentLanguage);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void OnClose()
    {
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
        // Events that arrive before OnCreate are dropped, because the labels that OnLanguageChange
        // writes to have not been looked up yet.
        if (m_gameobject == null)
        {
            return;
        }

        //接收游戏界面数据
        switch (eventObject.m_eventId)
        {
            case EventNames.LANGUAGECHANGE:
                // The LANGUAGECHANGE payload is expected to be a boxed LanguageType; any other
                // payload makes this cast throw.
                LanguageType languageType = (LanguageType)eventObject.m_eventObject;
                OnLanguageChange(languageType);
                break;
        }
    }

    public string GetName()
    {
        return ViewNames.REPORT_VIEW;
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    private void SwitchButtonType(ButtonType buttonType)
    {
        switch (buttonType)
        {
            case ButtonType.PACKAGE:
                // When a gift button is shown, Restart moves to x = 130 to make room; the NULL
                // case moves it back to x = 0. Y and Z are kept as they are.
                Restart.gameObject.transform.localPosition = new Vector3(130, Restart.transform.localPosition.y, Restart.transform.localPosition.z);
                ActiveButton(ButtonType.PACKAGE);

                // The scale and colour tweens are reset and disabled so that only the alpha fade
                // plays at first. The scale tween plays later, when the button is clicked.
                TweenScale packageTween = m_buttons[ButtonType.PACKAGE].m_button.GetComponent<TweenScale>();
                packageTween.ResetToBeginning();
                packageTween.enabled = false;

                TweenColor _packageColor = m_buttons[ButtonType.PACKAGE].m_button.GetComponent<TweenColor>();
                _packageColor.ResetToBeginning();
                _packageColor.enabled = false;

                TweenAlpha tweenAlpha1 = m_buttons[ButtonType.PACKAGE].m_button.GetComponent<TweenAlpha>();

                tweenAlpha1.ResetToBeginning();
                tweenAlpha1.PlayForward();

                // The colour tween starts only after the fade-in ends, which chains the two
                // animations one after the other.
                tweenAlpha1.SetOnFinished(() =>
                {
                    _packageColor.PlayForward();
                });
                break;
            // This state is reached only when the package press animation in OnClickPackage
            // finishes.
            case ButtonType.ADDSTAR:
                Restart.gameObject.transform.localPosition = new Vector3(130, Restart.transform.localPosition.y, Restart.transform.localPosition.z);
                ActiveButton(ButtonType.ADDSTAR);

                TweenScale addStarTween = m_buttons[ButtonType.ADDSTAR].m_button.GetComponent<TweenScale>();
                addStarTween.ResetToBeginning();
                addStarTween.PlayForward();

                DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME).SetLastLoginTime();
                // NeedStar is read for the current package id before that id is incremented, so
                // this reward belongs to the package that was just opened.
                int nextNeedStar = LocalModelManager.GetSingleton().GetTimegift_TimeModelInstance().GetElementById(GetGameDataModule().CurrentPackageID).NeedStar;
                m_buttons[ButtonType.ADDSTAR].m_text.GetComponent<UILabel>().text = "+" + nextNeedStar;
                GetGameDataModule().CurrentPackageID++;
                // The event carries the new star total, not the amount added: with StarCount 10
                // and NeedStar 5, the label reads "+5" and the payload is 15.
                EventSystem.GetSingleton().DispatchEvent(new EventObject(EventNames.ADDSTAR, GetGameDataModule().StarCount + nextNeedStar));

                //StarExchange
                EventSystem.GetSingleton().DispatchEvent(new EventObject(EventNames.STAREXCHANGE, null));
                //打开包1个星星
                ParticleSystemTool.Play(m_effectStarUI);
                break;
            case ButtonType.UNPACKAGE:
                Restart.gameObject.transform.localPosition = new Vector3(130, Restart.transform.localPosition.y, Restart.transform.localPosition.z);
                ActiveButton(ButtonType.UNPACKAGE);
                // The countdown text is filled in at once, so the label is correct during the 0.5
                // s before Wait first runs.
                RestUnpackageText();
                // Starts the polling loop, which keeps refreshing the countdown until it reaches
                // zero and then switches to PACKAGE.
                CoroutineManager.CreateCoroutine(CoroutineManagerType.RESET_BUTTON, Wait());

                TweenAlpha unTween = m_buttons[ButtonType.UNPACKAGE].m_button.GetComponent<TweenAlpha>();

                unTween.ResetToBeginning();
                unTween.PlayForward();
                break;
            case ButtonType.UNLOCK:
                Restart.gameObject.transform.localPosition = new Vector3(130, Restart.transform.localPosition.y, Restart.transform.localPosition.z);
                ActiveButton(ButtonType.UNLOCK);


                TweenColor _unlockColor = m_buttons[ButtonType.UNLOCK].m_button.GetComponent<TweenColor>();
                _unlockColor.ResetToBeginning();
                _unlockColor.enabled = false;

                TweenAlpha tweenAlpha3 = m_buttons[ButtonType.UNLOCK].m_button.GetComponent<TweenAlpha>();

                tweenAlpha3.ResetToBeginning();
                tweenAlpha3.PlayForward();

                tweenAlpha3.SetOnFinished(() =>
                {
                    _unlockColor.PlayForward();
                });
                break;
            case ButtonType.NULL:
                // Hides all four gift buttons. NULL has no entry of its own, so nothing here is
                // shown.
                ActiveButtons(false);
                Restart.gameObject.transform.localPosition = new Vector3(0f, Restart.transform.localPosition.y, Restart.transform.localPosition.z);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Each pass waits 0.5 s, refreshes the text, and then either switches to PACKAGE when time is
    /// up or schedules a new pass under the same RESET_BUTTON key.
    /// </summary>
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
        TimeSpan _timespan = RestUnpackageText();
        if (_timespan <= TimeSpan.Zero)
        {
            _timespan = TimeSpan.Zero;
            Debug.Log("可以开包了！！！");
            SwitchButtonType(ButtonType.PACKAGE);
        }
        else
        {
            CoroutineManager.CreateCoroutine(CoroutineManagerType.RESET_BUTTON, Wait());
        }
    }

    private TimeSpan RestUnpackageText()
    {
        // Only Hours, Minutes and Seconds are shown, each padded to two digits: a span of 1 h 5
        // min 9 s reads "01:05:09".
        TimeSpan timespan = DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME).GetPackageTimeSpan();
        m_buttons[ButtonType.UNPACKAGE].m_text.GetComponent<UILabel>().text =
        timespan.Hours.ToString("00") + ":" + timespan.Minutes.ToString("00") + ":" + timespan.Seconds.ToString("00");
        return timespan;
    }

    private void ActiveButtons(bool active)
    {
        foreach (var item in m_buttons)
        {
            item.Value.m_button.SetActive(active);
        }
    }

    /// <summary>
    /// Shows the button for the given type and hides every other one. It is called with each of the
    /// four button types that have entries, never with NULL.
    /// </summary>
    private void ActiveButton(ButtonType buttonType)
    {
        foreach (var item in m_buttons)
        {
            if (item.Key == buttonType)
            {
                item.Value.m_button.SetActive(true);
            }
            else
            {
                item.Value.m_button.SetActive(false);
            }
        }
    }

    #region 点击事件
    public void OnClickPackage(GameObject gameobject)
    {
        // The scale tween plays as a press animation, and the switch to ADDSTAR, which hands out
        // the stars, waits until it has finished.
        TweenScale packageTween = m_buttons[ButtonType.PACKAGE].m_button.GetComponent<TweenScale>();
        packageTween.ResetToBeginning();
        packageTween.PlayForward();
        packageTween.SetOnFinished(() =>
        {
            SwitchButtonType(ButtonType.ADDSTAR);
        }
        );

        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
        AudioPlayer.Builder().PlayAudio("Pack/Music/libaoshousuo");
    }

    public void OnClickUnLock(GameObject gameobject)
    {
        // UNLOCKROLE is dispatched before the views change, so its handlers run while this view is
        // still open.
        EventSystem.GetSingleton().DispatchEvent(new EventObject(EventNames.UNLOCKROLE, null));
        ViewModuleManager.GetSingleton().CloseView(ViewNames.REPORT_VIEW);
        ViewModuleManager.GetSingleton().OpenView(ViewNames.GAME_START_VIEW);
        Debug.Log("OnClickUnLock");
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
    }

    /// <summary>
    /// Returns to the start screen: this view closes, the start view opens with its logo hidden,
    /// and the camera is switched to its START size.
    /// </summary>
    public void onClickRestart(GameObject gameobject)
    {
        ViewModuleManager.GetSingleton().CloseView(ViewNames.REPORT_VIEW);
        ViewModuleManager.GetSingleton().OpenView(ViewNames.GAME_START_VIEW);
        ViewModuleManager.GetSingleton().GetViewModule<GameStartViewModule>(ViewNames.GAME_START_VIEW).SetActiveLogo(false);
        EventSystem.GetSingleton().DispatchEvent(new EventObject(EventNames.CHANGE_CAMERA, CameraSizeType.START));
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
    }

    public void OnClickShare(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
        // The share view opens over this one; this view is not closed.
        ViewModuleManager.GetSingleton().OpenView(ViewNames.SHARE);
    }

    #endregion
    /// <summary>
    ///或得newbest文本
    /// </summary>
    private void SetNewbestLabel()
    {
        if (newbest != null)
        {
            // newbest must itself have a UILabel component; GetComponent returns null otherwise
            // and setting text on it throws.
            newbest.GetComponent<UILabel>().text = LanguageManager.GetInfoByID(5);
        }
    }
    /// <summary>
    /// 获得Best文本
    /// </summary>
    private void SetBestLabel()
    {
        if (m_bestLabel != null)
        {
            m_bestLabel.text = LanguageManager.GetInfoByID(6);
        }
    }
    /// <summary>
    /// 获得分数文本
    /// </summary>
    private void SetScoreLabel()
    {
        if (Score != null)
        {
            Score.GetComponent<UILabel>().text = LanguageManager.GetInfoByID(7);
        }
    }

    /// <summary>
    /// This and the two setters below have no null check, so they assume OnCreate has already
    /// filled m_buttons and m_shareButtonLabel.
    /// </summary>
    private void SetUnlockLabel()
    {
        m_buttons[ButtonType.UNLOCK].m_text.GetComponent<UILabel>().text = LanguageManager.GetInfoByID(8);
    }

    private void SetPackageLabel()
    {
        m_buttons[ButtonType.PACKAGE].m_text.GetComponent<UILabel>().text = LanguageManager.GetInfoByID(9);
    }

    private void SetShareButtonLabel()
    {
        m_shareButtonLabel.text = LanguageManager.GetInfoByID(23);
    }

    #region 国际化
    /// <summary>
    /// Every label is filled from LanguageManager, which looks up the text for the current language
    /// itself; the languageType argument is not read.
    /// </summary>
    public void OnLanguageChange(LanguageType languageType)
    {
        SetNewbestLabel();
        SetBestLabel();
        SetScoreLabel();
        SetUnlockLabel();
        SetPackageLabel();
        SetShareButtonLabel();
    }
    #endregion
}
