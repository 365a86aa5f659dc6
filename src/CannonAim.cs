/*
 * Swings the barrel back and forth between two angles at m_speed degrees per second while playing.
 * ResetToBeginning puts the range in order, sets the sweep direction, places the barrel at
 * m_startAngle and stops it. Play and Stop only toggle the Update sweep. Rotation is about z with
 * the angle negated, passed through AxialEuler.
 */
using UnityEngine;

/// <summary>
/// 射击方向不断的转动的炮台
/// </summary>
public class CannonAim : CannonBase
{
    /// <summary>
    /// 转动速度
    /// </summary>
    public float m_speed = 10f;
    /// <summary>
    /// 起始角度
    /// </summary>
    public float m_startAngle = 10f;

    /// <summary>
    /// 结束角度
    /// </summary>
    public float m_endAngle = 50f;
    /// <summary>
    /// 最小角度
    /// </summary>
    float m_start;

    /// <summary>
    /// 最大角度
    /// </summary>
    float m_end;

    LineRenderer m_lineRenderer;

    /// <summary>
    /// 当前角度
    /// </summary>
    public float m_currentAngle;

    /// <summary>
    /// 控制增减
    /// </summary>
    bool m_isStop = true;
    bool m_positive = true;

    public override void Play()
    {
        m_isStop=false;
    }

    public override void Stop()
    {
        m_isStop = true;
    }

    /// <summary>
    /// 重置为开始角度
    /// </summary>
    public override void ResetToBeginning()
    {
        // m_start and m_end are only set here, so Update depends on this having run. For start 50
        // and end 10 the range becomes 10 to 50 and the sweep first moves down from 50.
        if (m_startAngle <= m_endAngle)
        {
            m_start = m_startAngle;
            m_end = m_endAngle;
            m_positive = true;
        }
        else
        {
            m_start = m_endAngle;
            m_end = m_startAngle;
            m_positive = false;
        }

        m_currentAngle = m_startAngle;
        m_barrel.transform.rotation = AxialEuler(Quaternion.Euler(0,0,-m_startAngle));
        m_isStop = true;
        DrawLineRenderer();
    }

    protected void DrawLineRenderer()
    {
        // Removes only the first LineRenderer found on this object or its active children.
        m_lineRenderer = gameObject.GetComponentInChildren<LineRenderer>();
        if(m_lineRenderer!=null)
        {
            Destroy(m_lineRenderer);
        }
    }

    /// <summary>
    /// 重置为结束角度
    /// </summary>
    public void ResetToEnding()
    {
        // Leaves the sweep direction and the stopped state unchanged.
        m_barrel.transform.rotation = AxialEuler(Quaternion.Euler(0, 0, -m_endAngle));
        m_currentAngle = m_endAngle;
    }

    /// <summary>
    /// 获取当前炮筒方向的角度
    /// </summary>
    /// <returns></returns>
    public override float GetCurrentAngle()
    {
        return m_currentAngle;
    }

    protected override void OnCollisionRegister(Collision collision)
    {
        base.OnCollisionRegister(collision);
    }

    void Update()
    {
        if (m_isStop)
            return;

        if (m_positive)
        {
            m_currentAngle += Time.deltaTime * m_speed;
            // The angle can pass the limit by one frame's step before it turns: at 49.5 with speed
            // 10 and deltaTime 0.1 it reaches 50.5, then decreases.
            if(m_currentAngle >= m_end)
            {
                m_positive = false;
            }
        }
        else
        {
            m_currentAngle -= Time.deltaTime * m_speed;
            if (m_currentAngle <= m_start)
            {
                m_positive = true;
            }
        }
        m_barrel.transform.rotation= AxialEuler(Quaternion.Euler(0, 0, -m_currentAngle));
    }
}
