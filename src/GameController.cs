using UnityEngine;

/// <summary>
/// Starts a round with the player in a cannon, and ends it at game over.
/// </summary>
public class GameController
{
    /// <summary>
    /// The main camera's controller; the start sets it.
    /// </summary>
    public CameraController m_cameraController;

    private PlayerController m_playerController;
    private DeathLine m_deathLine;
    private EdgeController m_edgeController;

    /// <summary>
    /// The player of the running round, null outside a round.
    /// </summary>
    public PlayerController GetPlayerController
    {
        get
        {
            return m_playerController;
        }
    }

    private GameDataModule GetGameDataModule()
    {
        return DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME);
    }

    /// <summary>
    /// Makes the last played role's model the player, in cannon, and builds the death line and the
    /// edge.
    /// </summary>
    public void StartRound(CannonBase cannon)
    {
        string modelName = GetGameDataModule().GetGiftDataById(GetGameDataModule().LastPlayRoleId).RoleModelName;
        GameObject player = Object.Instantiate(ResourcesManager.Load<GameObject>("Prefab/Game/Role/" + modelName));
        player.transform.position = cannon.transform.position;
        m_playerController = player.AddComponent<PlayerController>();
        m_playerController.m_currentCannon = cannon;

        m_cameraController.SwitchCameraType(CameraType.LOOKCANNON);
        m_deathLine = DeathLine.Builder(player);
        m_deathLine.m_listen = true;
        m_edgeController = EdgeController.Builder();
        m_edgeController.SetTarget(cannon.gameObject);
        UmengUtils.m_builder.SendMessageByID(GAEventType.PLAYSTART);
    }

    /// <summary>
    /// Clears the round and opens the report. Both the death line and the edge can report the end,
    /// so only the first report of a round counts.
    /// </summary>
    public void GameOver()
    {
        if (m_playerController == null)
        {
            return;
        }
        m_deathLine.DestroyLocal();
        m_edgeController.DestroyLocal();
        Object.Destroy(m_playerController.gameObject);
        m_playerController = null;

        m_cameraController.SwitchCameraSizeType(CameraSizeType.OVER);
        GetGameDataModule().UpdateGameOverTimes();
        UmengUtils.m_builder.SendMessageByID(GAEventType.PLAYFINISH);
        UmengUtils.m_builder.SendMessageByID(GAEventType.SCORE, ((int)GetGameDataModule().AllCount).ToString());

        ViewModuleManager.GetSingleton().OpenView(ViewNames.REPORT_VIEW);
        if (!GetGameDataModule().PullNextDay)
        {
            ViewModuleManager.GetSingleton().OpenView(ViewNames.ROLELOCK);
        }
    }

    /// <summary>
    /// Switches the camera's zoom.
    /// </summary>
    public void ChangeCamera(CameraSizeType cameraSizeType)
    {
        m_cameraController.SwitchCameraSizeType(cameraSizeType);
    }
}
