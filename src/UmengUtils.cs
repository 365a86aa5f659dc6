/*
 * Scene singleton that starts the analytics service in Start and survives scene loads. It
 * overwrites the inspector channel with Android and replaces the default key before starting. It
 * turns console logging off. Both SendMessageByID overloads log locally and then forward the
 * event, with or without a value.
 */
using UnityEngine;
using Umeng;

public class UmengUtils : MonoBehaviour
{
	public static UmengUtils m_builder = null;

	public ChannelType m_channel = ChannelType.Android;

	private string m_appKey = "UMENG_APP_KEY_DEFAULT";

	void Awake()
	{
		m_builder = this;
	}

	void Start()
	{
		m_channel = ChannelType.Android;
		m_appKey = "UMENG_APP_KEY";
		//初始化友盟
		Analytics.StartWithAppKeyAndChannelId(m_appKey, m_channel.ToString());

		//控制台打印日志设置为 不开启
		Analytics.SetLogEnabled(false);

		//切换场景时保持 对象不销毁
		DontDestroyOnLoad(gameObject);
	}

	public void SendMessageByID(string eventId)
	{
		Debuger.Log("umeng -------------------------" + eventId);
		Analytics.Event(eventId);
	}

	public void SendMessageByID(string eventId, string value)
	{
		Debuger.Log("umeng -------------------------" + eventId + "," + value);
		Analytics.Event(eventId, value);
	}
}
