using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is no MonoBehaviour, on one kept runner object, and stops every
/// running one of a type at once.
/// </summary>
public class CoroutineManager : MonoBehaviour
{
	private static CoroutineManager m_runner;
	private static Dictionary<CoroutineManagerType, Dictionary<IEnumerator, Coroutine>> m_running = new Dictionary<CoroutineManagerType, Dictionary<IEnumerator, Coroutine>>();

	private static CoroutineManager Runner
	{
		get
		{
			if (m_runner == null)
			{
				GameObject obj = new GameObject("CoroutineManager");
				DontDestroyOnLoad(obj);
				m_runner = obj.AddComponent<CoroutineManager>();
				// The coroutines of a destroyed runner are gone with it.
				m_running.Clear();
			}
			return m_runner;
		}
	}

	/// <summary>
	/// Starts the routine on the runner, listed under its type until it ends.
	/// </summary>
	public static void CreateCoroutine(CoroutineManagerType type, IEnumerator routine)
	{
		CoroutineManager runner = Runner;
		Dictionary<IEnumerator, Coroutine> running;
		if (!m_running.TryGetValue(type, out running))
		{
			running = new Dictionary<IEnumerator, Coroutine>();
			m_running[type] = running;
		}
		// Listed before it starts: it runs at once up to its first yield and may end there.
		running[routine] = null;
		Coroutine coroutine = runner.StartCoroutine(Step(running, routine));
		if (running.ContainsKey(routine))
		{
			running[routine] = coroutine;
		}
	}

	/// <summary>
	/// Stops every running coroutine of that type.
	/// </summary>
	public static void DestroyCoroutine(CoroutineManagerType type)
	{
		Dictionary<IEnumerator, Coroutine> running;
		if (m_runner == null || !m_running.TryGetValue(type, out running))
		{
			return;
		}
		foreach (Coroutine coroutine in new List<Coroutine>(running.Values))
		{
			if (coroutine != null)
			{
				m_runner.StopCoroutine(coroutine);
			}
		}
		running.Clear();
	}

	private static IEnumerator Step(Dictionary<IEnumerator, Coroutine> running, IEnumerator routine)
	{
		while (routine.MoveNext())
		{
			yield return routine.Current;
		}
		running.Remove(routine);
	}
}
