using System.Collections.Generic;

/// <summary>
/// The event bus: observers subscribe to ids and receive each event dispatched with that id.
/// </summary>
public class EventSystem : Singleton<EventSystem>
{
	private Dictionary<int, List<EventObserver>> m_observers = new Dictionary<int, List<EventObserver>>();

	/// <summary>
	/// Adds the observer to the receivers of that id.
	/// </summary>
	public void SubscribeEvent(int id, EventObserver observer)
	{
		List<EventObserver> observers;
		if (!m_observers.TryGetValue(id, out observers))
		{
			observers = new List<EventObserver>();
			m_observers[id] = observers;
		}
		observers.Add(observer);
	}

	/// <summary>
	/// Hands the event to each subscriber of its id, in the order they subscribed.
	/// </summary>
	public void DispatchEvent(EventObject eventObject)
	{
		List<EventObserver> observers;
		if (!m_observers.TryGetValue(eventObject.m_eventId, out observers))
		{
			return;
		}
		// A handler may subscribe others while the event is being handed out.
		foreach (EventObserver observer in observers.ToArray())
		{
			observer.HandleEvent(eventObject);
		}
	}
}
