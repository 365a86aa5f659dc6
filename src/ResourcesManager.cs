using UnityEngine;

/// <summary>
/// Loads assets from Resources.
/// </summary>
public class ResourcesManager
{
	/// <summary>
	/// The asset at that path under Resources, or null.
	/// </summary>
	public static T Load<T>(string path) where T : Object
	{
		return Resources.Load<T>(path);
	}
}
