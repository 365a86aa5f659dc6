using UnityEngine;

/// <summary>
/// Lock state of one role in the carousel, its selected look and its unlock burst.
/// </summary>
public class RoleStateBehaviourScript : MonoBehaviour
{
    /// <summary>
    /// Gift_Sheet1 id of this role.
    /// </summary>
    public int m_roleId;

    /// <summary>
    /// Current lock state; CanPlay reads it.
    /// </summary>
    public RoleLockType m_roleLockType;

    /// <summary>
    /// Sets the role id.
    /// </summary>
    public void setDataId(int id)
    {
        m_roleId = id;
    }

    /// <summary>
    /// Keeps the given lock state.
    /// </summary>
    public void SwitchState(RoleLockType roleLockType)
    {
        m_roleLockType = roleLockType;
    }

    /// <summary>
    /// Shows the role larger than the others.
    /// </summary>
    public void SelectedRole()
    {
        transform.localScale = Vector3.one * 1.3f;
    }

    /// <summary>
    /// Shows the role at its normal size.
    /// </summary>
    public void UnSelectedHandler()
    {
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Decides the state again from the saved data, as SelectRoleBehaviourScript.CreateRole does.
    /// </summary>
    public void UpdateData()
    {
        // Role 1 is the next-day role, whose state does not come from stars.
        if (m_roleId == 1)
        {
            return;
        }
        GameDataModule gameDataModule = DataModuleManager.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME);
        if (gameDataModule.GetRoleUnlockIdList.Contains(m_roleId))
        {
            SwitchState(RoleLockType.UNLOCKED);
        }
        else if (gameDataModule.GetGiftDataById(m_roleId).NeedStar <= gameDataModule.StarCount)
        {
            SwitchState(RoleLockType.CAN_UNLOCK);
        }
        else
        {
            SwitchState(RoleLockType.CANNOT_UNLOCK);
        }
    }

    /// <summary>
    /// Unlock burst: plays the role's particles and shakes the camera.
    /// </summary>
    public void IceBombEffect()
    {
        foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
        {
            ParticleSystemTool.Play(particle.gameObject);
        }
        Singleton<GameApp>.GetSingleton().GetState<GameState>(StateNames.GAME).GetGameController.m_cameraController.SwitchCameraType(CameraType.SHAKE);
    }
}
