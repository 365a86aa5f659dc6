using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Tests of the report screen, its gifts, share panel, rating prompt and labels, as game over opens it.</summary>
public class ReportTests
{
    /// <summary>Starts a game after a launch that played role 2, pulled the next-day role and saved these key/value pairs (a double: that many minutes ago).</summary>
    static void New(params object[] saved)
    {
        GameWorld.New(SystemLanguage.English, () =>
        {
            PlayerPrefs.SetInt("LastPlayRoleId", 2);
            PlayerPrefs.SetInt("FirstMatchNextUnlocked", 1);
            PlayerPrefs.SetInt("PullNextDay", 1);
            for (int i = 0; i < saved.Length; i += 2)
            {
                if (saved[i + 1] is double minutes) PlayerPrefs.SetString((string)saved[i], DateTimeTool.DateTimeToString(DateTimeTool.NowTime.AddMinutes(-minutes)));
                else PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
            }
        });
    }

    /// <summary>Plays a round of that distance from the start screen up to the frame the report opens; returns what shows.</summary>
    static string EndRound(float distance)
    {
        Host.Execute("tap PlayButton");
        GameWorld.Data<GameDataModule>(DataNames.GAME).Distance = distance;
        for (int i = 0; i < 200 && EngineHost.FindActive("ScoreUI(Clone)").Count == 0; i++) EngineHost.Step(Host.Frame);
        return Host.Execute("show") + "\n";
    }

    /// <summary>The score and the best; a new best plays its two sounds 0.3 s apart with newbest and fireworks, otherwise Score shows.</summary>
    [Fact]
    public void ReportShowsScoreAndNewBest()
    {
        New("HistoryScore", 10);
        string show = EndRound(100);
        Func<string[]> clips = () => AudioPlayer.Builder().GetComponentsInChildren<AudioSource>().Where(s => s.clip != null).Select(s => s.clip.name).ToArray();
        Assert.Contains("ScoreNumber: 33\n", show);
        Assert.Contains("BestNumber: 33\n", show);
        Assert.Contains("newbest: New best!\n", show);
        Assert.DoesNotContain("  Score:", show);
        Assert.Single(EngineHost.FindActive("Effect_lihua"));
        Assert.Equal(new[] { "NewBestWave" }, clips());
        Host.Execute("wait 0.2");
        Assert.DoesNotContain("Newbestgaizhang", clips());
        Host.Execute("wait 0.15");
        Assert.Contains("Newbestgaizhang", clips());

        Host.Execute("tap Restart");
        show = EndRound(101);
        Assert.Contains("ScoreNumber: 33\n", show);
        Assert.Contains("BestNumber: 33\n", show);
        Assert.Contains("  Score: Score\n", show);
        Assert.DoesNotContain("newbest", show);
        Assert.Empty(EngineHost.FindActive("Effect_lihua"));
        Assert.DoesNotContain("NewBestWave", clips());
    }

    /// <summary>No gift before TimeGiftRound boards, then the countdown, Package with its stars once due, Unlock when a role is affordable, and Restart.</summary>
    [Fact]
    public void GiftButtonsAndRestart()
    {
        New("BoardCount", 1, "IsOpenTimePackage", 1);
        string show = EndRound(30);
        Assert.DoesNotContain("Package", show);
        Assert.DoesNotContain("Unlock", show);
        Assert.Equal(0, PlayerPrefs.GetInt("IsOpenTimePackage"));
        Host.Execute("tap Restart");
        Assert.Matches("UnPackageLabel: 00:0(4:5\\d|5:00)\n", EndRound(30));
        Assert.Equal(1, PlayerPrefs.GetInt("IsOpenTimePackage"));
        Host.Execute("tap Restart");
        Assert.Empty(EngineHost.FindActive("ScoreUI(Clone)"));
        Assert.Single(EngineHost.FindActive("PlayButton"));
        Assert.Empty(EngineHost.FindActive("Logo"));
        float size = Camera.main.orthographicSize;
        Assert.InRange(size, 1f, 1.5f);
        Host.Execute("wait 1");
        Assert.InRange(Camera.main.orthographicSize, size + 1, 5f);

        New("BoardCount", 2, "IsOpenTimePackage", 1, "LastLoginTime", 6.0, "StarCount", 3);
        show = EndRound(30);
        Assert.Contains("PackageLabel: Free gift\n", show);
        Assert.Contains("[Package]", show);
        Host.Execute("tap Package");
        Host.Execute("wait 0.4");
        show = Host.Execute("show");
        Assert.Contains("AddStarLabel: +5\n", show);
        Assert.DoesNotContain("[Package]", show);
        Assert.Equal(8, PlayerPrefs.GetInt("StarCount"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentPackageID"));
        Assert.True(GameWorld.Data<GameDataModule>(DataNames.GAME).GetPackageTimeSpan() > TimeSpan.FromMinutes(29));

        New("BoardCount", 2, "IsOpenTimePackage", 1, "LastLoginTime", 6.0, "StarCount", 10);
        show = EndRound(30);
        Assert.Contains("[Unlock]", show);
        Assert.DoesNotContain("[Package]", show);
        Host.Execute("tap Unlock");
        show = Host.Execute("show");
        Assert.DoesNotContain("ScoreUI", show);
        Assert.Contains("[PlayButton]", show);
        Assert.Contains("role 3 CAN_UNLOCK selected", show);
    }

    /// <summary>The share panel opens from the report; its text and screenshot choices reach the native share with their arguments; Close only closes.</summary>
    [Fact]
    public void ShareReachesNativeShare()
    {
        New("IsFirstLogin", 0, "CurrentLanguage", (int)LanguageType.FRENCH);
        EndRound(30);
        Host.Execute("tap ShareButton");
        Assert.Contains("ShareTextButtonLabel: Partager le texte", Host.Execute("show"));
        AndroidJavaObject.Calls.Clear();
        Host.Execute("tap CloseButton");
        Assert.Empty(EngineHost.FindActive("ShareUI(Clone)"));
        Host.Execute("tap ShareButton");
        Host.Execute("tap ShareTextButton");
        Assert.Empty(EngineHost.FindActive("ShareUI(Clone)"));
        AndroidCall call = Assert.Single(AndroidJavaObject.Calls);
        Assert.Equal("com.unity.sdks.Share", call.ClassName);
        Assert.Equal("Show", call.Method);
        Assert.Equal(new object[] { "分享到", "分享到", ShareUtils.m_info, "" }, call.Args);

        AndroidJavaObject.Calls.Clear();
        Host.Execute("tap ShareButton");
        Host.Execute("tap ShareImageButton");
        string path = Application.persistentDataPath + "/" + ShareUtils.m_screenshot;
        Assert.True(File.Exists(path));
        Assert.Empty(AndroidJavaObject.Calls);
        Host.Execute("wait 0.5");
        call = Assert.Single(AndroidJavaObject.Calls);
        Assert.Equal("Show", call.Method);
        Assert.Equal(new object[] { "Partager", "Partager", "", path }, call.Args);
    }

    /// <summary>The rating prompt opens from the 5th board until rated; Later only closes it, Rate records it and asks for the store page.</summary>
    [Fact]
    public void RatingPromptUntilRated()
    {
        New("BoardCount", 3);
        Assert.DoesNotContain("ToScoreUI", EndRound(30));
        Host.Execute("tap Restart");
        Assert.Contains("TitleLabel: Enjoying the game? Rate it!", EndRound(30));
        Host.Execute("tap LaterButton");
        Assert.Empty(EngineHost.FindActive("ToScoreUI(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsRated"));
        Host.Execute("tap Restart");
        Assert.Contains("[RateButton]", EndRound(30));
        AndroidJavaObject.Calls.Clear();
        Host.Execute("tap RateButton");
        Assert.Empty(EngineHost.FindActive("ToScoreUI(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsRated"));
        AndroidCall call = Assert.Single(AndroidJavaObject.Calls);
        Assert.Equal("jumpToGp", call.Method);
        Assert.Equal(new object[] { Application.identifier }, call.Args);
        Host.Execute("tap Restart");
        Assert.DoesNotContain("ToScoreUI", EndRound(30));
    }

    /// <summary>A language change while the report and the lock screen are open relabels both and is saved.</summary>
    [Fact]
    public void LanguageChangeRelabelsOpenScreens()
    {
        New("PullNextDay", 0);
        Assert.Contains("RoleLockLabel1: A new role arrives tomorrow\n", EndRound(30));
        EventSystem.GetSingleton().DispatchEvent(new EventObject(EventNames.LANGUAGECHANGE, LanguageType.FRENCH));
        string show = Host.Execute("show");
        Assert.Contains("Best: Meilleur\n", show);
        Assert.Contains("ShareButtonLabel: Partager\n", show);
        Assert.Contains("RoleLockLabel1: Un nouveau personnage arrive demain\n", show);
        Assert.Equal(LanguageType.FRENCH, GameWorld.Data<LanguageDataModule>(DataNames.LANGUAGE).CurrentLanguage);
    }

    /// <summary>A language change before the report exists is no fault, and the report then opens in that language.</summary>
    [Fact]
    public void LanguageChangeBeforeReportExists()
    {
        New();
        EventSystem.GetSingleton().DispatchEvent(new EventObject(EventNames.LANGUAGECHANGE, LanguageType.FRENCH));
        Assert.Contains("Best: Meilleur\n", EndRound(30));
    }

    /// <summary>The countdown follows the saved gift time and becomes Package when the gift falls due while the report is open.</summary>
    [Fact]
    public void CountdownTurnsIntoPackage()
    {
        New("BoardCount", 2, "IsOpenTimePackage", 1, "LastLoginTime", 4.5);
        Assert.Matches("UnPackageLabel: 00:00:(2\\d|30)\n", EndRound(30));
        DateTime now = DateTimeTool.NowTime;
        PlayerPrefs.SetString("LastLoginTime", DateTimeTool.DateTimeToString(now.AddMinutes(-3.5)));
        Host.Execute("wait 1");
        Assert.Matches("UnPackageLabel: 00:01:(2\\d|30)\n", Host.Execute("show"));
        PlayerPrefs.SetString("LastLoginTime", DateTimeTool.DateTimeToString(now.AddMinutes(-5)));
        Host.Execute("wait 1");
        string show = Host.Execute("show");
        Assert.Contains("[Package]", show);
        Assert.DoesNotContain("UnPackageLabel", show);
    }

    /// <summary>Once every timed gift is taken no gift button shows, not even Unlock.</summary>
    [Fact]
    public void NoGiftButtonsAfterTheLastGift()
    {
        New("BoardCount", 2, "IsOpenTimePackage", 1, "CurrentPackageID", 4, "StarCount", 10);
        string show = EndRound(30);
        Assert.DoesNotContain("Package", show);
        Assert.DoesNotContain("Unlock", show);
        Assert.Equal(0, PlayerPrefs.GetInt("IsOpenTimePackage"));
    }
}
