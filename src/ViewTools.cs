using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers for views.
/// </summary>
public class ViewTools
{
	/// <summary>
	/// The root and every object under it, inactive ones too, by name; the first of a name is kept.
	/// </summary>
	public static Dictionary<string, GameObject> collectAllGameObjects(GameObject root)
	{
		Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
		Collect(root.transform, objects);
		return objects;
	}

	private static void Collect(Transform transform, Dictionary<string, GameObject> objects)
	{
		if (!objects.ContainsKey(transform.name))
		{
			objects[transform.name] = transform.gameObject;
		}
		foreach (Transform child in transform)
		{
			Collect(child, objects);
		}
	}
}
