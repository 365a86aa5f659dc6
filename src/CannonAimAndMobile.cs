using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 发射器自适应的抖动并且发射自标方向不断在转动
/// </summary>
public class CannonAimAndMobile : CannonBase
{
    public GameObject m_cannon;
    /// <summary>
    /// 转动速度
    /// </summary>
    public float m_speedMobile = 10f;

    /// <summary>
    /// 转动速度
    /// </summary>
    public float m_speedAim = 10f;

    /// <summary>
    /// 起始角度
    /// </summary>
    public float m_startAngle = 10f;

    /// <summary>
    /// 结束角度
    /// </summary>
    public float m_endAngle = 50f;

    public List<Transform> m_path = new List<Transform>();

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

    [HideInInspector]
    public iTween m_itween;

    /// <summary>
    /// 控制增减
    /// </summary>
    bool m_isStop = true;
    bool m_positive = true;

   
    /// <summary>
    /// The first Play starts a linear ping-pong move along m_path and keeps the iTween component it
    /// creates. Later calls re-enable that component, so the motion resumes where it paused, unless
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
                iTween.MoveTo(m_cannon, iTween.Hash("path", m_path.ToArray(), "speed", m_speedMobile, "movetopath", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            }
            m_itween = m_cannon.GetComponent<iTween>();

        }
        // The aim sweep starts here together with the path motion.
        m_isStop = false;
    }

    /// <summary>
    /// Pausing keeps both the path position and the current angle, so Play continues from there.
    /// </summary>
    public override void Stop()
    {
        if (m_itween != null)
        {
            m_itween.enabled = false;
        }
        m_isStop = true;
    }

    /// <summary>
    /// 重置为开始角度
    /// </summary>
    public override void ResetToBeginning()
    {
        // Position is reset first, then the aim. The aim reset also leaves the sweep stopped.
        ResetToBeginningForMobile();
        ResetToBeginningForAim();
    }

    /// <summary>
    /// Places the cannon on the first path point. An empty path or a null first point leaves its
    /// position unchanged.
    /// </summary>
    public void ResetToBeginningForMobile()
    {
        if (m_cannon)
        {
            // Dropped at once, so the next Play starts a new tween here and finds it, rather than
            // resuming the old one, which would put the cannon back where it paused.
            if (m_itween != null)
            {
                DestroyImmediate(m_itween);
                m_itween = null;
            }
            if (m_path.Count > 0 && m_path[0]!=null)
            {
                m_cannon.transform.position = m_path[0].transform.position;
            }

        }
        else
        {
            Debug.LogError("cannon is null!");
        }
    }

    /// <summary>
    /// Same bound ordering as CannonAim: the first move is always toward m_endAngle.
    /// </summary>
    public void ResetToBeginningForAim()
    {
        if (m_barrel != null)
        {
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
            m_barrel.transform.rotation = AxialEuler(Quaternion.Euler(0, 0, -m_startAngle));
            m_isStop = true;
            DrawLineRenderer();
        }
        else
        {
            Debug.LogError("barrel is null!");
        }
    }

    /// <summary>
    /// 重置到结束状态
    /// </summary>
    public void ResetToEnding()
    {
        // Aim first, then position. Neither stops the iTween motion or the sweep.
        ResetToEndingForAim();
        ResetToEndingForMobile();
    }

    /// <summary>
    /// 重置开火方向角度
    /// </summary>
    public void ResetToEndingForAim()
    {
        if (m_barrel != null)
        {
            m_barrel.transform.rotation = AxialEuler(Quaternion.Euler(0, 0, -m_endAngle));
            m_currentAngle = m_endAngle;
        }
    }

    /// <summary>
    /// 重置整个把的位置
    /// </summary>
    public void ResetToEndingForMobile()
    {
        // Uses the last path point, which is where a ping-pong pass turns back.
        if (m_path.Count> 0 && m_path[m_path.Count-1] != null)
        {
            m_cannon.transform.position = m_path[m_path.Count-1].transform.position;
        }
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

    /// <summary>
    /// Same sweep as CannonAim, using m_speedAim. Stop pauses it without changing the angle.
    /// </summary>
    void Update()
    {
        if (m_isStop)
            return;

        if (m_positive)
        {
            m_currentAngle += Time.deltaTime * m_speedAim;
            if (m_currentAngle >= m_end)
            {
                m_positive = false;
            }
        }
        else
        {
            m_currentAngle -= Time.deltaTime * m_speedAim;
            if (m_currentAngle <= m_start)
            {
                m_positive = true;
            }
        }
        m_barrel.transform.rotation = AxialEuler(Quaternion.Euler(0, 0, -m_currentAngle));
    }

    /// <summary>
    /// Draws the path in the editor, skipping any segment with a null end.
    /// </summary>
    public void OnDrawGizmos()
    {
        if(m_path.Count>1)
        {
            for(int index= 0; index<m_path.Count-1;index++)
            {
                if(m_path[index]!=null&& m_path[index + 1] != null)
                {
                    Gizmos.DrawLine(m_path[index].position, m_path[index + 1].position);
                }
            }
        }
    }

    protected void DrawLineRenderer()
    {
        m_lineRenderer = gameObject.GetComponentInChildren<LineRenderer>();
        if (m_lineRenderer != null)
        {
            Destroy(m_lineRenderer);
        }
    }
}
