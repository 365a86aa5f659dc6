/*
 * Holds the barrel at the fixed angle m_angle. Play, Stop and ResetToBeginning all reapply that
 * rotation, and GetCurrentAngle returns m_angle.
 */
using UnityEngine;

public class CannonFixed : CannonBase
{
    /// <summary>
    /// 一炮射出去的方向角度
    /// </summary>
    public float m_angle = 45f;

    public override void Play()
    {
        ResetToBeginning();
    }

    public override void Stop()
    {
        ResetToBeginning();
    }

    public override void ResetToBeginning()
    {
        // Without a barrel nothing is rotated.
        if (m_barrel != null)
        {
            m_barrel.transform.rotation = AxialEuler(Quaternion.Euler(0, 0, -m_angle));
        }
    }

    /// <summary>
    /// 获取当前炮筒方向的角度
    /// </summary>
    /// <returns></returns>
    public override float GetCurrentAngle()
    {
        return m_angle;
    }

    protected override void OnCollisionRegister(Collision collision)
    {
        base.OnCollisionRegister(collision);
    }
}
