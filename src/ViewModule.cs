using UnityEngine;

public interface ViewModule : EventObserver, Module
{
    /// <summary>
    /// 创建界面
    /// </summary>
    /// <returns></returns>
    GameObject OnCreate();

    /// <summary>
    /// 打开界面
    /// </summary>
    void OnOpen();

    /// <summary>
    /// 关闭界面
    /// </summary>
    void OnClose();
}
