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
	/// Takes no paused flag, so calls are assumed to alternate, starting with a pause.
	/// </summary>
	void OnApplicationPause()
	{
		if (isPause)
		{
			Analytics.onPause();
		}
		else
		{
			Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
		}
		isPause = !isPause;
	}

	void OnApplicationQuit()
	{
		Analytics.onKillProcess();
	}
}
