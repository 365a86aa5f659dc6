/*
 * Drives an orthographic camera with two per-frame delegates. The size delegate eases
 * orthographicSize toward a goal, and the position delegate eases the camera's height toward the
 * player or the player's current cannon. SwitchCameraSizeType and SwitchCameraType choose what
 * each delegate points at, and Update invokes them. The component must be attached through
 * Builder, because Start uses the camera reference that only Builder assigns. Start also spawns a
 * black backdrop parented to the camera, whose alpha ToTransparent tweens to fade the view in or
 * out.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject m_cameraBackGround;
    public CameraType m_cameraType;
    private Camera m_camera;
    private Vector3 m_target = Vector3.zero;                 // 摄像机看向的目标
    public float m_speed = 5;                                // 速度
    public float m_sizeMax = 5;                              // 最大视线距离
    public float m_sizeMin = 4;                              // 最小视线距离
    private OnUpdate m_onUpdate;                              // 当前更新委托
    private OnSize m_onSize;                                  // 当前视线距离委托
    /// <summary>
    /// Gates only the position delegate; the size delegate keeps running when this is false.
    /// </summary>
    public bool m_isListen = true;                           // 是否启动更新
    public CameraSizeType m_cameraSizeType = CameraSizeType.START;

    private delegate void OnSize();
    private delegate void OnUpdate();

    /// <summary>
    /// 构建摄像机控制器
    /// </summary>
    /// <param name="camera">摄像机对象</param>
    public static CameraController Builder(Camera camera)
    {
        // Start runs later, before the first frame, so the camera assigned here is already set
        // when Start builds the backdrop.
        CameraController cameraController = camera.gameObject.AddComponent<CameraController>();
        cameraController.m_camera = camera;
        return cameraController;
    }

    public GameState GetGameState
    {
        get
        {
            return Singleton<GameApp>.GetSingleton().GetState<GameState>(StateNames.GAME);
        }
    }

    void Start()
    {

        // The backdrop is placed one unit along z from this object and then parented to the
        // camera, so it moves and shakes with it.
        m_cameraBackGround = Instantiate(ResourcesManager.Load<GameObject>("Prefab/Game/Other/CameraBackGround"), transform.position + new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        m_cameraBackGround.transform.parent = m_camera.transform;

        // The camera starts at a fixed point; the follow methods later change only its y.
        m_camera.transform.position = new Vector3(0, 0, -10);                // 摄像机位置固定

        m_target = m_camera.transform.position;

        // Size type is applied before camera type; with the default START this snaps the size to 1
        // and starts fading the backdrop out.
        SwitchCameraSizeType(m_cameraSizeType);

        SwitchCameraType(m_cameraType);
    }

    // 切片透明
    public void ToTransparent(bool istransparent)
    {
        if (istransparent)
        {
            // The start colour is set explicitly so each 2-second fade runs from full black to
            // clear, or back, whatever colour an earlier tween left.
            m_cameraBackGround.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            iTween.ColorTo(m_cameraBackGround, new Color(0.0f, 0.0f, 0.0f, 0.0f), 2f);
        }
        else
        {
            m_cameraBackGround.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
            iTween.ColorTo(m_cameraBackGround, new Color(0.0f, 0.0f, 0.0f, 1.0f), 2f);
        }

    }


    // Update is called once per frame
    void Update()
    {
        // Size easing runs before the null-camera and m_isListen check, so zooming continues while
        // following is paused.
        if (m_onSize != null)
        {
            m_onSize();
        }

        if (m_camera == null || !m_isListen) return;

        if (m_onUpdate != null)
        {
            m_onUpdate();
        }

    }

    public void SwitchCameraType(CameraType cameraType)
    {
        m_cameraType = cameraType;
        switch (cameraType)
        {
            // NULL and SHAKE both clear the position delegate, so after a shake the camera stays
            // put until another type is selected.
            case CameraType.NULL:
                m_onUpdate = null;
                break;
            case CameraType.LOOKCANNON:
                m_onUpdate = OnUpdateCannon;
                break;
            case CameraType.LOOKPLAYER:
                 m_onUpdate = OnUpdatePlayer;
                break;
            case CameraType.SHAKE:
                 m_onUpdate = null;
                 // Shakes up to 0.1 units on x and y for 0.8 seconds; z is untouched.
                 iTween.ShakePosition(m_camera.gameObject, iTween.Hash("amount", new Vector3(0.1f, 0.1f, 0), "time", 0.8f));
                break;  
        }
    }

    /// <summary>
    /// 切换成果摄像机视线距离状态
    /// </summary>
    /// <param name="cameraSizeType"></param>
    public void SwitchCameraSizeType(CameraSizeType cameraSizeType)
    {
        m_cameraSizeType = cameraSizeType;
        switch (cameraSizeType)
        {
            case CameraSizeType.ENLARGE:          // 放大至最近
                m_onSize = OnEnlarge;
                break;
            case CameraSizeType.NARROW:           // 缩小至最远
                m_onSize = OnNarrow;
                break;
            case CameraSizeType.START:            // 缩小至最远
                // START and OVER snap the size first so the ease has a fixed start: START grows
                // from 1 toward 5, OVER shrinks from 5 toward 1, and the backdrop fades the
                // opposite way.
                m_camera.orthographicSize = 1;
                m_onSize = OnStart;
                ToTransparent(true); 
                break;
            case CameraSizeType.OVER:             // 放大至最近
                m_camera.orthographicSize = 5;
                m_onSize = OnOver;
                ToTransparent(false);
                break;
        }
    }

    // 跟随玩家
    private void OnUpdatePlayer()
    {
        if (GetGameState.GetGameController.GetPlayerController != null)                  // 保证玩家已经生成
        {
            // Only y follows, two units above the target; Lerp with t = deltaTime*m_speed closes
            // that share of the gap each frame, e.g. about 8% at 60 fps and speed 5, so the camera
            // approaches without snapping.
            m_target = GetGameState.GetGameController.GetPlayerController.transform.position;
            m_camera.transform.position = Vector3.Lerp(m_camera.transform.position,
                new Vector3(m_camera.transform.position.x, m_target.y + 2, m_camera.transform.position.z), Time.deltaTime * m_speed);
        }
    }

    // 现当前的枪支
    private void OnUpdateCannon()
    {
        if (GetGameState.GetGameController.GetPlayerController != null)                  // 保证玩家已经生成
        {
            // Same easing as the player follow, aimed at the current cannon instead.
            m_target = GetGameState.GetGameController.GetPlayerController.GetCurrentCannonBase().gameObject.transform.position;
            m_camera.transform.position = Vector3.Lerp(m_camera.transform.position,
                new Vector3(m_camera.transform.position.x, m_target.y + 2, m_camera.transform.position.z), Time.deltaTime * m_speed);
        }
    }

    // 视线位置靠近
    void OnEnlarge()
    {
        // Eases toward m_sizeMin at the same per-frame rate as the follow.
        m_camera.orthographicSize = Mathf.Lerp(m_camera.orthographicSize, m_sizeMin, Time.deltaTime * m_speed);
    }

    // 视线位置靠远
    void OnNarrow()
    {
        m_camera.orthographicSize = Mathf.Lerp(m_camera.orthographicSize, m_sizeMax, Time.deltaTime * m_speed);
    }


    // 游戏开始
    void OnStart()
    {
        // Half the normal rate, about 4% of the gap per frame at 60 fps and speed 5.
        m_camera.orthographicSize = Mathf.Lerp(m_camera.orthographicSize, 5, Time.deltaTime * m_speed * 0.5f);
    }

    void OnOver()
    {
        // One tenth the normal rate, about 0.8% per frame at 60 fps and speed 5, so the close-in
        // is slow.
        m_camera.orthographicSize = Mathf.Lerp(m_camera.orthographicSize, 1, Time.deltaTime * m_speed * 0.1f);
    }




    /// <summary>
    /// Removes the backdrop and this component only; the camera object remains.
    /// </summary>
    public void DestroyLocal()
    {
        Destroy(m_cameraBackGround);
        Destroy(this);
    }
}
