using UnityEngine;
using Umeng;

public class UmengManager : MonoBehaviour {
	private bool isPause = true;

	void Start()
	{
		DontDestroyOnLoad(transform.gameObject);
		Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
	}

	/// <summary>
	/// Follows the engine's paused flag, so a repeated or initial not-paused call stays a resume.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		isPause = pauseStatus;
		if (isPause)
		{
			Analytics.onPause();
		}
		else
		{
			Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
		}
	}

	void OnApplicationQuit()
	{
		Analytics.onKillProcess();
	}
}
