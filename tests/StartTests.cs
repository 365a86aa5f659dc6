using System.Linq;
using Umeng;
using UnityEngine;
using Xunit;

/// <summary>Tests of the start, the round, game over and the SDK calls, as the example runs the game.</summary>
public class StartTests
{
    /// <summary>A new game opens on the start screen in the device's language, starts analytics and widens the camera from 1 while the backdrop clears.</summary>
    [Fact]
    public void StartScreenOpens()
    {
        GameWorld.New(SystemLanguage.German);
        Assert.Single(EngineHost.FindActive("PlayButton"));
        Assert.Equal(LanguageType.GERMAN, GameWorld.Data<LanguageDataModule>(DataNames.LANGUAGE).CurrentLanguage);
        Assert.Equal("StartWithAppKeyAndChannelId", Analytics.Calls[0][0]);
        Assert.Equal(new[] { "onResume", "UMENG_APP_KEY", "Android" }, Analytics.Calls.Last());

        EngineHost.Step(0);
        Assert.Equal(1f, Camera.main.orthographicSize);
        Host.Execute("wait 1");
        Assert.InRange(Camera.main.orthographicSize, 4f, 4.99f);
        GameObject backdrop = Camera.main.GetComponent<CameraController>().m_cameraBackGround;
        Assert.InRange(backdrop.GetComponent<Renderer>().material.color.a, 0.1f, 0.9f);
    }

    /// <summary>After play the death line climbs at the rush table's speed and, reaching the player, opens the report and the lock screen.</summary>
    [Fact]
    public void DeathLineEndsRound()
    {
        GameWorld.New();
        Host.Execute("tap PlayButton");
        Host.Execute("wait 2");
        float speed = LocalModels.LocalModelManager.GetSingleton().GetCannon_rushModelInstance().GetElementById(1).DeadlineSpeed;
        Assert.Equal(-7.5f + speed * 2.05f, EngineHost.FindComponents<DeathLine>().Single().transform.position.y, 3);
        Assert.Empty(EngineHost.FindActive("ScoreNumber"));

        Host.Execute("wait 3");
        Assert.Empty(EngineHost.FindComponents<DeathLine>());
        Assert.Empty(EngineHost.FindComponents<PlayerController>());
        Assert.Single(EngineHost.FindActive("ScoreNumber"));
        Assert.Single(EngineHost.FindActive("ReturnButton"));
        Assert.Equal(new[] { "PLAYSTART", "PLAYFINISH", "SCORE" }, Analytics.Calls.Where(c => c[0] == "Event").Select(c => c[1]));
        Assert.Equal(new[] { "Event", "SCORE", "0" }, Analytics.Calls.Last());
    }

    /// <summary>A hit on the edge's bottom ends the round once; with the next-day role pulled the lock screen stays shut.</summary>
    [Fact]
    public void EdgeBottomEndsRoundOnce()
    {
        GameWorld.New(SystemLanguage.English, () => PlayerPrefs.SetInt("PullNextDay", 1));
        Host.Execute("tap PlayButton");
        GameObject bottom = EngineHost.FindActive("bottom").Single();
        bottom.SendMessage("OnCollisionEnter", new Collision(EngineHost.FindComponents<PlayerController>()[0].gameObject));
        bottom.SendMessage("OnCollisionEnter", new Collision(bottom));
        Host.Execute("wait 6");
        Assert.Single(EngineHost.FindActive("ScoreNumber"));
        Assert.Empty(EngineHost.FindActive("ReturnButton"));
        Assert.Single(Analytics.Calls, c => c.Contains("PLAYFINISH"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameOverTimes"));
    }

    /// <summary>Of four game overs the 2nd and 3rd prepare an ad and the 4th asks whether one can be shown; Restart sets the camera back to its start size.</summary>
    [Fact]
    public void AdsEveryFourGameOvers()
    {
        GameWorld.New();
        CameraController camera = Camera.main.GetComponent<CameraController>();
        var asked = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 4; i++)
        {
            AndroidJavaObject.Calls.Clear();
            Host.Execute("tap PlayButton");
            EngineHost.FindActive("bottom").Single().SendMessage("OnCollisionEnter", new Collision(camera.gameObject));
            Assert.Equal(CameraSizeType.OVER, camera.m_cameraSizeType);
            asked.Add(string.Join(",", AndroidJavaObject.Calls.Select(c => c.ClassName + "." + c.Method)));
            Host.Execute("tap Restart");
            Assert.Equal(CameraSizeType.START, camera.m_cameraSizeType);
        }
        const string util = "com.privifen.util.NativeUtil.";
        Assert.Equal(new[] { "", util + "prepare", util + "prepare", util + "canShow" }, asked);
    }

    /// <summary>The ad, app and analytics calls reach the plug-in stand-ins with their arguments, and pause, resume and quit reach analytics.</summary>
    [Fact]
    public void SdkCallsReachPlugins()
    {
        GameWorld.New();
        AdmobSDKScript ads = AdmobSDKScript.m_builder;
        ads.RequestAdMob();
        ads.ShowAdMob();
        Assert.False(ads.IsInstalled("pkg"));
        ads.OpenApp("pkg");
        ads.JumpToGp("pkg");
        Assert.All(AndroidJavaObject.Calls, c => Assert.Equal("com.privifen.util.NativeUtil", c.ClassName));
        Assert.Equal(new[] { "prepare", "canShow 2", "isInstalled pkg", "openApp pkg", "jumpToGp pkg" },
            AndroidJavaObject.Calls.Select(c => string.Join(" ", new object[] { c.Method }.Concat(c.Args))));
        Assert.Equal(AdType.TYPE_AD_IMAGE, AndroidJavaObject.Calls[1].Args[0]);

        Analytics.Calls.Clear();
        UmengUtils.m_builder.SendMessageByID("id");
        UmengUtils.m_builder.SendMessageByID("id", "7");
        Host.Execute("resume");
        Host.Execute("pause");
        Host.Execute("pause");
        Host.Execute("resume");
        Assert.Null(Host.Execute("quit"));
        Assert.Equal(new[] { "Event id", "Event id 7", "onResume UMENG_APP_KEY Android", "onPause", "onPause", "onResume UMENG_APP_KEY Android", "onKillProcess" },
            Analytics.Calls.Select(c => string.Join(" ", c)));
    }
}
