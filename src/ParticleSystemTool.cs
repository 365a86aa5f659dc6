using UnityEngine;

/// <summary>
/// Helpers for particle effects.
/// </summary>
public class ParticleSystemTool
{
	/// <summary>
	/// Shows the object and plays each ParticleSystem in it, inactive children too.
	/// </summary>
	public static void Play(GameObject obj)
	{
		obj.SetActive(true);
		foreach (ParticleSystem particle in obj.GetComponentsInChildren<ParticleSystem>(true))
		{
			particle.Play();
		}
	}
}
