using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the views by name, creates each one's object on its first opening and shows or hides it.
/// </summary>
public class ViewModuleManager : Singleton<ViewModuleManager>
{
	private Dictionary<string, ViewModule> m_views = new Dictionary<string, ViewModule>();
	private Dictionary<string, GameObject> m_objects = new Dictionary<string, GameObject>();

	/// <summary>
	/// Stores the view under its name and subscribes it to its events.
	/// </summary>
	public void RegisterViewModule(ViewModule view)
	{
		m_views[view.GetName()] = view;
		view.SubscribeEvents(EventSystem.GetSingleton());
	}

	/// <summary>
	/// Creates the view's object on the first call (it is kept), shows it, then OnOpen.
	/// </summary>
	public void OpenView(string name)
	{
		ViewModule view = m_views[name];
		// Views look up their parts once in OnCreate, so they are never created twice.
		if (!m_objects.ContainsKey(name))
		{
			m_objects[name] = view.OnCreate();
		}
		m_objects[name].SetActive(true);
		view.OnOpen();
	}

	/// <summary>
	/// OnClose, then hides the view's object; a view never opened is left alone.
	/// </summary>
	public void CloseView(string name)
	{
		GameObject obj;
		if (!m_objects.TryGetValue(name, out obj))
		{
			return;
		}
		m_views[name].OnClose();
		obj.SetActive(false);
	}

	/// <summary>
	/// The view of that name as T, or null.
	/// </summary>
	public T GetViewModule<T>(string name) where T : class
	{
		ViewModule view;
		m_views.TryGetValue(name, out view);
		return view as T;
	}
}
