/*
 * Bridges text and image sharing to a Java Share object that Start creates. Start hands that
 * object this GameObject's name and the method name CallBack. CallBack records whatever data
 * arrives as a numbered entry in an in-memory list. Awake publishes the instance as m_builder.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShareUtils : MonoBehaviour
{
	public const string m_screenshot = "Screenshot.png";
	public const string m_info = "本游戏网址：http://baidu.com";

	private int m_id;
	private AndroidJavaObject m_androidObject;
	private List<string> m_texts = new List<string>();
	
	public static ShareUtils m_builder = null;

	void Awake()
	{
		m_builder = this;
	}

	void Start()
	{
		m_androidObject = new AndroidJavaObject("com.unity.sdks.Share",gameObject.name,"CallBack");
	}

	public void DebugLog(string info)
	{
		// m_id starts at 0 and is incremented first, so the first entry reads "1:" followed by the
		// info.
		m_id ++;
		m_texts.Add(m_id + ":" + info);
	}

	public void OnShareText()
	{
		m_androidObject.Call("Show","分享到","分享到",m_info,string.Empty);
	}

	public void CaptureScreenshot()
	{
		Application.CaptureScreenshot(m_screenshot);
	}

	public void OnShareImage(float time = 0)
	{
		StartCoroutine(WaitScreenshot(time));
	}

	IEnumerator WaitScreenshot(float time)
	{
		// A bare file name passed to CaptureScreenshot is written under persistentDataPath on
		// mobile, so the path is rebuilt here. The delay gives the capture time to finish.
		string _path = Application.persistentDataPath  + "/"  + m_screenshot;
		string _text = LanguageManager.GetInfoByID(26);
		string _label = LanguageManager.GetInfoByID(23);

		yield return new WaitForSeconds(time);
		m_androidObject.Call("Show",_label,_label,string.Empty,_path);
	}

	public void CallBack(string data)
	{
		DebugLog(data);
	}
}
