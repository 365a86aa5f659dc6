/*
 * Exposes a native Android helper object through a scene singleton. Awake stores this instance in
 * m_builder and Start creates the Java object. The forwarding methods therefore throw
 * NullReferenceException if they are called before Start has run.
 */
using UnityEngine;

public class AdmobSDKScript : MonoBehaviour
{
	private AndroidJavaObject m_androidObject;
	
	public static AdmobSDKScript m_builder = null;

	void Awake()
	{
		m_builder = this;
	}

	void Start()
	{
		m_androidObject= new AndroidJavaObject ("com.privifen.util.NativeUtil");
	}

	public void RequestAdMob()
	{
		m_androidObject.Call ("prepare");
	}

	public void ShowAdMob()
	{
		// Only the canShow check gates the call, and the showAd result is discarded. Both calls
		// pass the image ad type.
		if(m_androidObject.Call<bool> ("canShow", AdType.TYPE_AD_IMAGE))
		{
			m_androidObject.Call<bool> ("showAd", AdType.TYPE_AD_IMAGE);
		}
	}

	public bool IsInstalled(string pkgName)
	{
		return m_androidObject.Call<bool> ("isInstalled", pkgName);
	}
	
	public void OpenApp(string pkgName)
	{
		m_androidObject.Call ("openApp", pkgName);
	}
	
	public void JumpToGp(string pkgName)
	{
		m_androidObject.Call ("jumpToGp", pkgName);
	}

	public void ShareIOSApp(string _text, string _path)
	{
	}
	
	public SystemLanguage GetSystemLanguage()
	{
		return Application.systemLanguage;
	}
}
public class AdType
{
	public static int TYPE_AD_VIDEO = 1;
	public static int TYPE_AD_IMAGE = 2;
	public static int TYPE_AD_OFFERWALL = 3;
	public static int TYPE_AD_REWARD_IMAGE = 4;
}
