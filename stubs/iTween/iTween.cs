// Stand-in for the iTween tween plug-in: MoveTo, ColorTo and ShakePosition, each run by an iTween component added to the target.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One running tween on its object: disabling it pauses it, and it removes itself when done (a ping-pong move never is).</summary>
public class iTween : MonoBehaviour
{
    /// <summary>Easing curves; all are linear here.</summary>
    public enum EaseType { linear }

    /// <summary>What a move does at its end.</summary>
    public enum LoopType { none, pingPong }

    private const int MOVE = 0;
    private const int COLOR = 1;
    private const int SHAKE = 2;

    private int m_kind;
    private Hashtable m_args;
    private float m_time;
    private float m_elapsed;
    private Vector3[] m_points;
    private float m_length;
    private Vector3 m_startPosition;
    private Color m_fromColor;
    private Color m_toColor;

    /// <summary>A Hashtable of key, value, key, value… pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>Moves target to "position" in "time" seconds, or along "path" (Transform[]) at "speed" units a second; "looptype", "oncomplete" as iTween.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, MOVE, args);
    }

    /// <summary>Fades the colour of target's material to color in time seconds.</summary>
    public static void ColorTo(GameObject target, Color color, float time)
    {
        iTween tween = Launch(target, COLOR, new Hashtable());
        tween.m_toColor = color;
        tween.m_time = time;
    }

    /// <summary>Shakes target by random offsets within "amount" for "time" seconds, then puts it back.</summary>
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, SHAKE, args);
    }

    private static iTween Launch(GameObject target, int kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.m_kind = kind;
        tween.m_args = args;
        if (args.Contains("time"))
        {
            tween.m_time = System.Convert.ToSingle(args["time"]);
        }
        return tween;
    }

    // Start values are taken when the tween starts, as iTween does.
    private void Start()
    {
        m_startPosition = transform.position;
        if (m_kind == COLOR)
        {
            Renderer renderer = GetComponent<Renderer>();
            m_fromColor = renderer != null ? renderer.material.color : m_toColor;
        }
        else if (m_kind == MOVE)
        {
            List<Vector3> points = new List<Vector3>();
            Transform[] path = m_args["path"] as Transform[];
            if (path == null)
            {
                points.Add(m_startPosition);
                points.Add((Vector3)m_args["position"]);
            }
            else
            {
                bool moveToPath = !m_args.Contains("movetopath") || (bool)m_args["movetopath"];
                if (path.Length == 0 || (moveToPath && path[0].position != m_startPosition))
                {
                    points.Add(m_startPosition);
                }
                foreach (Transform point in path)
                {
                    points.Add(point.position);
                }
            }
            m_points = points.ToArray();
            for (int i = 1; i < m_points.Length; i++)
            {
                m_length += Vector3.Distance(m_points[i - 1], m_points[i]);
            }
            if (path != null)
            {
                m_time = m_length / System.Convert.ToSingle(m_args["speed"]);
            }
        }
    }

    private void Update()
    {
        m_elapsed += Time.deltaTime;
        float factor = m_time > 0f ? m_elapsed / m_time : 1f;
        LoopType loop = m_args.Contains("looptype") ? (LoopType)m_args["looptype"] : LoopType.none;
        bool done = false;
        if (m_kind == MOVE && loop == LoopType.pingPong)
        {
            factor %= 2f;
            if (factor > 1f)
            {
                factor = 2f - factor;
            }
        }
        else if (m_elapsed >= m_time - 1e-4f)
        {
            factor = 1f;
            done = true;
        }

        if (m_kind == MOVE)
        {
            transform.position = PointAt(factor * m_length);
        }
        else if (m_kind == COLOR)
        {
            Renderer renderer = GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.material.color = Color.Lerp(m_fromColor, m_toColor, factor);
            }
        }
        else
        {
            Vector3 amount = (Vector3)m_args["amount"];
            transform.position = done ? m_startPosition : m_startPosition + new Vector3(
                Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
        }

        if (done)
        {
            Destroy(this);
            string message = m_args["oncomplete"] as string;
            if (message != null)
            {
                gameObject.SendMessage(message);
            }
        }
    }

    private Vector3 PointAt(float distance)
    {
        for (int i = 1; i < m_points.Length; i++)
        {
            float segment = Vector3.Distance(m_points[i - 1], m_points[i]);
            if (distance <= segment && segment > 0f)
            {
                return Vector3.Lerp(m_points[i - 1], m_points[i], distance / segment);
            }
            distance -= segment;
        }
        return m_points[m_points.Length - 1];
    }
}
