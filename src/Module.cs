/// <summary>
/// 模块接口
/// </summary>
public interface Module : EventObserver
{
    /// <summary>
    /// 订阅事件
    /// </summary>
    /// <param name="eventSystem">事件总线</param>
    void SubscribeEvents(EventSystem eventSystem);

    /// <summary>
    /// 获取模块名
    /// </summary>
    /// <returns></returns>
    string GetName();
}
