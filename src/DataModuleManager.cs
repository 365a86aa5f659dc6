using System.Collections.Generic;

/// <summary>
/// Keeps the data modules by name.
/// </summary>
public class DataModuleManager : Singleton<DataModuleManager>
{
	private Dictionary<string, DataModule> m_modules = new Dictionary<string, DataModule>();

	/// <summary>
	/// Stores the module under its name and subscribes it to its events.
	/// </summary>
	public void RegisterDataModule(DataModule module)
	{
		m_modules[module.GetName()] = module;
		module.SubscribeEvents(EventSystem.GetSingleton());
	}

	/// <summary>
	/// The module of that name as T, or null.
	/// </summary>
	public T GetDataModule<T>(string name) where T : class
	{
		DataModule module;
		m_modules.TryGetValue(name, out module);
		return module as T;
	}
}
