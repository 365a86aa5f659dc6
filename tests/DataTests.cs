using System;
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;
using UnityEngine;
using Xunit;

/// <summary>Tests of the data tables and the game data rules, through the modules the start registers.</summary>
public class DataTests
{
    static GameDataModule NewGame(Action saved = null)
    {
        GameWorld.New(SystemLanguage.English, saved);
        return GameWorld.Data<GameDataModule>(DataNames.GAME);
    }

    static void PlayRun(GameDataModule data, float distance)
    {
        data.Distance = distance;
        data.SaveHistoryScore();
    }

    /// <summary>Texts come in the device's language on the first launch, English for an unlisted one, and the saved language later.</summary>
    [Fact]
    public void TextFollowsSavedLanguage()
    {
        GameWorld.New(SystemLanguage.German);
        Assert.Equal("Freischalten", LanguageManager.GetInfoByID(4));
        Assert.Equal(0, PlayerPrefs.GetInt("IsFirstLogin", 1));
        GameWorld.New((SystemLanguage)999);
        Assert.Equal("Unlock", LanguageManager.GetInfoByID(4));
        GameWorld.New(SystemLanguage.Japanese, () =>
        {
            PlayerPrefs.SetInt("IsFirstLogin", 0);
            PlayerPrefs.SetInt("CurrentLanguage", (int)LanguageType.FRENCH);
        });
        Assert.Equal("Débloquer", LanguageManager.GetInfoByID(4));
    }

    /// <summary>The score is a third of the distance and only a higher whole score replaces the saved best.</summary>
    [Fact]
    public void ScoreAndBestKept()
    {
        GameDataModule data = NewGame();
        data.Distance = 300;
        Assert.Equal(100f, data.AllCount);
        Assert.True(data.SaveHistoryScore());
        Assert.Equal(100, data.HistoryScore());
        data.Distance = 302;
        Assert.False(data.SaveHistoryScore());
        data.Distance = 150;
        Assert.False(data.SaveHistoryScore());
        Assert.Equal(100, data.HistoryScore());
    }

    /// <summary>A simple wave comes after continue_time low runs in a row; a good run or reading it starts the count anew.</summary>
    [Fact]
    public void SimpleWaveAfterLowScoreStreak()
    {
        GameDataModule data = NewGame();
        Cannon_config config = data.getConfigData();
        float low = config.limite_score - 1;
        for (int i = 1; i < config.continue_time; i++) PlayRun(data, low);
        Assert.False(data.isReadSimpleWave());
        PlayRun(data, config.limite_score);
        for (int i = 1; i < config.continue_time; i++) PlayRun(data, low);
        Assert.False(data.isReadSimpleWave());
        PlayRun(data, low);
        Assert.True(data.isReadSimpleWave());
        Assert.False(data.isReadSimpleWave());
    }

    /// <summary>Rush and wave ids past the table's end give the last row; a group draw gives each of the row's four groups.</summary>
    [Fact]
    public void RowsAndGroups()
    {
        GameDataModule data = NewGame();
        LocalModelManager models = LocalModelManager.GetSingleton();
        List<Cannon_rush> rush = models.GetCannon_rushModelInstance().GetAllElements();
        List<Cannon_wave> waves = models.GetCannon_waveModelInstance().GetAllElements();
        Assert.Equal(2, data.GetRushDataById(2).ID);
        Assert.Same(rush[rush.Count - 1], data.GetRushDataById(99));
        Assert.Equal(2, data.getWaveById(2).ID);
        Assert.Same(waves[waves.Count - 1], data.getWaveById(99));
        Cannon_wave2 wave2 = data.getWave2ById(2);
        Assert.Equal(2, wave2.ID);

        Cannon_wave wave = data.getWaveById(1);
        var groups = new[] { wave.obstacleRandomGroup1, wave.obstacleRandomGroup2, wave.obstacleRandomGroup3, wave.obstacleRandomGroup4 };
        var seen = new HashSet<string>();
        for (int i = 0; i < 200; i++)
        {
            List<string> ids = data.getGroupIdList(wave);
            Assert.Contains(string.Join(";", ids), groups);
            seen.Add(string.Join(";", ids));
        }
        Assert.Equal(4, seen.Count);
        var groups2 = new[] { wave2.obstacleRandomGroup1, wave2.obstacleRandomGroup2, wave2.obstacleRandomGroup3, wave2.obstacleRandomGroup4 };
        Assert.Contains(string.Join(";", data.getGroupIdList(wave2)), groups2);
    }

    /// <summary>A role unlocks only with enough stars and an id in the table, spending its stars and saving it unlocked.</summary>
    [Fact]
    public void UnlockingWithStars()
    {
        GameDataModule data = NewGame(() => PlayerPrefs.SetInt("StarCount", 15));
        Assert.Equal(new List<int> { 3, 4, 5 }, data.RoleLockIds);
        Assert.True(data.IsHaveUnlocked());
        Assert.Equal(3, data.FirstCanUnlockId());

        data.ResolveRole(4);
        data.ResolveRole(99);
        Assert.Equal(15, data.StarCount);
        Assert.Equal(new List<int> { 2 }, data.GetRoleUnlockIdList);

        data.ResolveRole(3);
        Assert.Equal(15 - data.GetGiftDataById(3).NeedStar, data.StarCount);
        Assert.Equal("2_3", PlayerPrefs.GetString("RoleUnlockIds"));
        Assert.Equal(new List<int> { 4, 5 }, data.RoleLockIds);
        Assert.False(data.IsHaveUnlocked());
        Assert.Equal(0, data.FirstCanUnlockId());

        data.TestChangeRoleId();
        Assert.Equal(new List<int> { 2, 3, 4 }, data.GetRoleUnlockIdList);
        Assert.Equal(new List<int> { 5 }, data.RoleLockIds);
    }

    /// <summary>A timed gift is due once its row's minutes have passed since the last login time, and all are done past the last row.</summary>
    [Fact]
    public void TimedGift()
    {
        GameDataModule data = NewGame();
        LocalModel<Timegift_Time> gifts = LocalModelManager.GetSingleton().GetTimegift_TimeModelInstance();
        int minutes = gifts.GetElementById(1).Time;
        Assert.False(data.IsCanPackage());
        Assert.InRange(data.GetPackageTimeSpan().TotalMinutes, minutes - 0.1, minutes);

        PlayerPrefs.SetString("LastLoginTime", DateTimeTool.DateTimeToString(DateTimeTool.NowTime.AddMinutes(-minutes)));
        Assert.True(data.IsCanPackage());
        Assert.True(data.GetPackageTimeSpan() <= TimeSpan.Zero);
        data.CurrentPackageID = 2;
        Assert.False(data.IsCanPackage());

        data.CurrentPackageID = gifts.GetAllElements().Count;
        Assert.False(data.IsFinishPackage());
        data.CurrentPackageID++;
        Assert.True(data.IsFinishPackage());
    }

    /// <summary>The next-day role is due 24 h after the first launch.</summary>
    [Fact]
    public void NextDayRole()
    {
        GameDataModule data = NewGame();
        Assert.False(data.IsNextDay());
        Assert.InRange(data.GetNextDayTimeSpan().TotalHours, 23.99, 24);

        PlayerPrefs.SetString("FirstLoginTime", DateTimeTool.DateTimeToString(DateTimeTool.NowTime.AddHours(-25)));
        Assert.True(data.IsNextDay());
        Assert.InRange(data.GetNextDayTimeSpan().TotalHours, -1.01, -0.99);
    }
}
