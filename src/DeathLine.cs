/*
 * Spawns a line prefab and moves it along its local up axis each frame while m_listen is set. Its
 * speed comes from rush data rows, moving to the next row ID once the distance travelled exceeds
 * the current row's Distance. When the line's world y reaches the induction object's y, it
 * dispatches a game-over event and stops listening.
 */
using UnityEngine;

/// <summary>
/// 死亡线
/// </summary>
public class DeathLine : MonoBehaviour
{
    /// <summary>
    /// 感应线
    /// </summary>
    GameObject m_inductionObj;

    /// <summary>
    /// 开始进度
    /// </summary>
    public bool m_listen = false;
    /// <summary>
    /// 当前进入的距离
    /// </summary>
    float m_distance;
    LocalModels.Bean.Cannon_rush curRushData;

    /// <summary>
    /// 死亡线向下的速度
    /// </summary>
    public float m_speed = 2f;

    public static DeathLine Builder(GameObject inductionObj)
    {
        // The line starts at y = -7.5.
        var obj = Instantiate(Resources.Load<GameObject>("Prefab/Game/Other/trackline")
            , new Vector3(0f, -7.5f, 0f), Quaternion.identity) as GameObject;
        var line = obj.AddComponent<DeathLine>();
        line.m_inductionObj = inductionObj;
        return line;
    }

    public GameDataModule GetGameDataModel()
    {
        return Singleton<DataModuleManager>.GetSingleton().GetDataModule<GameDataModule>(DataNames.GAME);
    }

    void Update()
    {
        if (!m_listen)
            return;

        // Row 1 is loaded lazily. The check comes before this frame's movement and steps at most
        // one row per frame: if row 1 has Distance 10 and m_distance reaches 10.2, the next frame
        // switches to row 2's speed.
        if (curRushData == null)
        {
            curRushData = GetGameDataModel().GetRushDataById(1);
        }
        else if (m_distance > curRushData.Distance)
        {
            curRushData = GetGameDataModel().GetRushDataById(curRushData.ID+ 1);
        }

        m_speed = curRushData.DeadlineSpeed;

        // At speed 2 and deltaTime 0.02 the line moves 0.04 units this frame.
        float currentDistance = Time.deltaTime * m_speed;
        m_distance += currentDistance;
        transform.Translate(0, currentDistance, 0);
        if (transform.position.y >= m_inductionObj.transform.position.y)
        {
            Singleton<EventSystem>.GetSingleton().DispatchEvent(new EventObject((int)EventEnumType.GameStateEvent, GameType.OVER));
            // Clearing the flag makes the game-over event fire only once.
            m_listen = false;
        }
    }

    /// <summary>
    /// 销毁自己
    /// </summary>
    public void DestroyLocal()
    {
        Destroy(gameObject);
    }
}
