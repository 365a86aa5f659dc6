/// <summary>
/// An event: its id and the payload its receivers read.
/// </summary>
public class EventObject
{
	/// <summary>
	/// The event id (EventID, EventNames, EventEnumType).
	/// </summary>
	public int m_eventId;

	/// <summary>
	/// The payload; its type depends on the event.
	/// </summary>
	public object m_eventObject;

	/// <summary>
	/// An event with that id and payload.
	/// </summary>
	public EventObject(int id, object payload)
	{
		m_eventId = id;
		m_eventObject = payload;
	}
}
