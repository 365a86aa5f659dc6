/// <summary>
/// 事件观察者
/// </summary>
public interface EventObserver
{
    /// <summary>
    /// 处理事件
    /// </summary>
    /// <param name="eventObject">接收到(观察)的事件对象</param>
    void HandleEvent(EventObject eventObject);
}
