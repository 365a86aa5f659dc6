using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start screen: the logo, the play button and the drag area over the role carousel, which it
/// builds and rebuilds.
/// </summary>
public class GameStartViewModule : EventObserver, Module, ViewModule
{
    private GameObject m_gameObject;
    private GameObject m_logo;
    private SelectRoleBehaviourScript m_selectRole;

    /// <summary>
    /// Set once Play has cleared the carousel, which then is built anew on the next open.
    /// </summary>
    private bool m_isCleared;

    private GameDataModule GetGameDataModule
    {
        get
        {
            return DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME);
        }
    }

    /// <summary>
    /// Creates the screen from its prefab.
    /// </summary>
    public GameObject OnCreate()
    {
        m_gameObject = Object.Instantiate(ResourcesManager.Load<GameObject>("Prefab/UI/GameStartUI"));
        Dictionary<string, GameObject> gameobjectDic = ViewTools.collectAllGameObjects(m_gameObject);
        m_logo = gameobjectDic["Logo"];
        UIEventListener.Get(gameobjectDic["PlayButton"]).onClick = OnClickPlay;
        UIEventListener.Get(gameobjectDic["DragArea"]).onDrag = OnDragArea;
        return m_gameObject;
    }

    /// <summary>
    /// Builds the carousel on the first open and after a round cleared it.
    /// </summary>
    public void OnOpen()
    {
        if (m_selectRole == null || m_isCleared)
        {
            CreateSelectRole();
        }
    }

    /// <summary>
    /// Nothing to stop on close.
    /// </summary>
    public void OnClose()
    {
    }

    /// <summary>
    /// Shows or hides the logo.
    /// </summary>
    public void SetActiveLogo(bool active)
    {
        m_logo.SetActive(active);
    }

    /// <summary>
    /// Listens to the unlocks and the stars of the other screens.
    /// </summary>
    public void SubscribeEvents(EventSystem eventSystem)
    {
        eventSystem.SubscribeEvent(EventNames.UNLOCKROLE, this);
        eventSystem.SubscribeEvent(EventNames.EQUIPNEWROLE, this);
        eventSystem.SubscribeEvent(EventNames.STAREXCHANGE, this);
    }

    /// <summary>
    /// Rebuilds or refreshes the carousel.
    /// </summary>
    public void HandleEvent(EventObject eventObject)
    {
        if (m_selectRole == null)
        {
            return;
        }

        switch (eventObject.m_eventId)
        {
            case EventNames.UNLOCKROLE:
                CreateSelectRole();
                m_selectRole.MatchNextUnlockedPosition();
                break;
            case EventNames.EQUIPNEWROLE:
                m_selectRole.CreateNextDayUnlockRole();
                m_isCleared = false;
                break;
            case EventNames.STAREXCHANGE:
                m_selectRole.OpenGiftRefreshRoleState();
                break;
        }
    }

    /// <summary>
    /// The view's name in ViewModuleManager.
    /// </summary>
    public string GetName()
    {
        return ViewNames.GAME_START_VIEW;
    }

    private void CreateSelectRole()
    {
        if (m_selectRole != null)
        {
            Object.Destroy(m_selectRole.gameObject);
        }
        // Awake lays the roles out at once.
        m_selectRole = new GameObject("SelectRole").AddComponent<SelectRoleBehaviourScript>();
        m_isCleared = false;
    }

    #region 点击事件
    /// <summary>
    /// Starts a round on a playable role, or unlocks the selected role when the stars allow it.
    /// </summary>
    public void OnClickPlay(GameObject obj)
    {
        AudioPlayer.Builder().PlayAudio("Pack/Music/Button");
        if (m_selectRole.CanPlay())
        {
            GetGameDataModule.LastPlayRoleId = m_selectRole.m_selectId;
            m_selectRole.Clear();
            m_isCleared = true;
            ViewModuleManager.GetSingleton().CloseView(ViewNames.GAME_START_VIEW);
            EventSystem.GetSingleton().DispatchEvent(new EventObject(EventID.GAME_BEGIN, m_selectRole.GetFirstCannon()));
            return;
        }
        RoleStateBehaviourScript role = m_selectRole.GetRoleScriptByID(m_selectRole.m_selectId);
        if (role != null && role.m_roleLockType == RoleLockType.CAN_UNLOCK)
        {
            GetGameDataModule.ResolveRole(role.m_roleId);
            m_selectRole.UpdateUnLock(role.m_roleId);
        }
    }

    /// <summary>
    /// A swipe moves the carousel by one role.
    /// </summary>
    public void OnDragArea(GameObject obj, Vector2 delta)
    {
        m_selectRole.UpdateMove(delta.x);
    }
    #endregion
}
