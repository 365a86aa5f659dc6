using System.Collections.Generic;
using UnityEngine;

public class CannonMobile : CannonBase
{
    /// <summary>
    /// 一炮射出去的方向角度
    /// </summary>
    public float m_angle = 0f;
    public GameObject m_cannon;
    public List<Transform> m_path = new List<Transform>();

    [HideInInspector]
    public iTween m_itween;

    /// <summary>
    /// 发射器的移动速度
    /// </summary>
    public float m_speed = 10f;

    /// <summary>
    /// The first Play starts a linear ping-pong move along m_path and keeps the iTween component it
    /// creates. Later calls re-enable it, so the motion resumes where it paused, unless
    /// ResetToBeginning has dropped it. m_cannon must be set before this runs.
    /// </summary>
    public override void Play()
    {
        if(m_itween != null)
        {
            m_itween.enabled = true;
        }
        else
        {
            if (m_cannon)
            {
                iTween.MoveTo(m_cannon, iTween.Hash("path", m_path.ToArray(),"speed",m_speed,"movetopath",true,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
            }
            m_itween = m_cannon.GetComponent<iTween>();

        }
	}

    public override void Stop()
    {
        if (m_itween != null)
        {
            m_itween.enabled = false;
        }
    }

    /// <summary>
    /// Re-aims at m_angle and moves the cannon to the first path point. That point must not be null
    /// when the path is non-empty.
    /// </summary>
    public override void ResetToBeginning()
    {
        if (m_cannon)
        {
            m_barrel.transform.rotation = AxialEuler(Quaternion.Euler(0,0,-m_angle));
            // Dropped at once, so the next Play starts a new tween here and finds it, rather than
            // resuming the old one, which would put the cannon back where it paused.
            if (m_itween != null)
            {
                DestroyImmediate(m_itween);
                m_itween = null;
            }
            if(m_path.Count>0)
            {
                m_cannon.transform.position= m_path[0].transform.position;
            }

        }
        else
        {
            Debug.LogError("cannon is null!");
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

    /// <summary>
    /// Draws the path in the editor, skipping any segment with a null end.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (m_path.Count > 1)
        {
            for (int index = 0; index < m_path.Count - 1; index++)
            {
                if (m_path[index] != null && m_path[index + 1] != null)
                {
                    Gizmos.DrawLine(m_path[index].position, m_path[index + 1].position);
                }
            }
        }
    }
}
