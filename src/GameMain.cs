using UnityEngine;

/// <summary>
/// The start that the scene holds: sets up the SDKs, the modules, the game state and the views,
/// then opens the start screen.
/// </summary>
public class GameMain : MonoBehaviour
{
	void Awake()
	{
		gameObject.AddComponent<AdmobSDKScript>();
		gameObject.AddComponent<ShareUtils>();
		gameObject.AddComponent<UmengUtils>();
		gameObject.AddComponent<UmengManager>();
		AudioPlayer.Builder().gameObject.AddComponent<AudioUtil>();

		// Data modules subscribe before the views, so a language change is saved before the views
		// relabel.
		DataModuleManager.GetSingleton().RegisterDataModule(new GameDataModule());
		DataModuleManager.GetSingleton().RegisterDataModule(new LanguageDataModule());
		GameApp.GetSingleton().RegisterState(new GameState());
		ViewModuleManager.GetSingleton().RegisterViewModule(new GameStartViewModule());
		ViewModuleManager.GetSingleton().RegisterViewModule(new ReportViewModule());
		ViewModuleManager.GetSingleton().RegisterViewModule(new RoleLockViewModule());
		ViewModuleManager.GetSingleton().RegisterViewModule(new ShareViewModule());
		ViewModuleManager.GetSingleton().RegisterViewModule(new ToScoreViewModule());
	}

	void Start()
	{
		LanguageManager.SetLanguageForFirstLogin();
		GameApp.GetSingleton().GetState<GameState>(StateNames.GAME).GetGameController.m_cameraController = CameraController.Builder(Camera.main);
		ViewModuleManager.GetSingleton().OpenView(ViewNames.GAME_START_VIEW);
	}
}
