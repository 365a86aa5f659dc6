using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Tests of the start screen: the role carousel, unlocking with stars, the next-day role.</summary>
public class CarouselTests
{
    static SelectRoleBehaviourScript Carousel => EngineHost.FindComponents<SelectRoleBehaviourScript>().Single();

    static RoleStateBehaviourScript Role(int id) => Carousel.GetRoleScriptByID(id);

    static void PlayRound()
    {
        Host.Execute("tap PlayButton");
        Host.Execute("wait 8");
        Assert.Single(EngineHost.FindActive("ScoreUI(Clone)"));
    }

    /// <summary>Roles 2 to 5 stand on cannons 2 apart, locked by their stars; a swipe moves one role and stops at the ends, play starts only on a playable role.</summary>
    [Fact]
    public void CarouselLaysOutSwipesAndPlays()
    {
        GameWorld.New(saved: () => { PlayerPrefs.SetInt("StarCount", 10); PlayerPrefs.SetInt("FirstMatchNextUnlocked", 1); });
        var roles = EngineHost.FindComponents<RoleStateBehaviourScript>().OrderBy(r => r.m_roleId).ToList();
        Assert.Equal(new[] { 2, 3, 4, 5 }, roles.Select(r => r.m_roleId));
        Assert.Equal(new[] { 0f, 2f, 4f, 6f }, roles.Select(r => r.transform.position.x));
        Assert.Equal(new[] { 0f, 2f, 4f, 6f }, roles.Select(r => r.transform.parent.position.x));
        Assert.Equal(new[] { RoleLockType.UNLOCKED, RoleLockType.CAN_UNLOCK, RoleLockType.CANNOT_UNLOCK, RoleLockType.CANNOT_UNLOCK },
            roles.Select(r => r.m_roleLockType));
        Assert.Equal(2, Carousel.m_selectId);

        Host.Execute("drag 1");
        Host.Execute("wait 0.5");
        Assert.Equal(2, Carousel.m_selectId);
        Assert.Equal(0f, Carousel.transform.position.x);
        Host.Execute("drag -1");
        Host.Execute("wait 0.5");
        Assert.Equal(3, Carousel.m_selectId);
        Assert.Equal(-2f, Carousel.transform.position.x, 3);
        Assert.True(Role(3).transform.localScale.x > Role(2).transform.localScale.x);
        for (int i = 0; i < 3; i++)
        {
            Host.Execute("drag -1");
            Host.Execute("wait 0.5");
        }
        Assert.Equal(5, Carousel.m_selectId);
        Assert.Equal(-6f, Carousel.transform.position.x, 3);

        Host.Execute("tap PlayButton");
        Assert.Single(EngineHost.FindActive("PlayButton"));
        Assert.Empty(EngineHost.FindComponents<DeathLine>());
        for (int i = 0; i < 3; i++)
        {
            Host.Execute("drag 1");
            Host.Execute("wait 0.5");
        }
        Host.Execute("tap PlayButton");
        Assert.Empty(EngineHost.FindActive("PlayButton"));
        Assert.Single(EngineHost.FindComponents<DeathLine>());
        Assert.Equal(2, PlayerPrefs.GetInt("LastPlayRoleId"));
    }

    /// <summary>The first visit with enough stars centres the first role that can be unlocked; later starts centre the last role played.</summary>
    [Fact]
    public void StartCentresUnlockableThenLastPlayed()
    {
        GameWorld.New(saved: () => { PlayerPrefs.SetInt("StarCount", 20); PlayerPrefs.SetInt("LastPlayRoleId", 4); });
        Assert.Equal(3, Carousel.m_selectId);
        Assert.Equal(-2f, Carousel.transform.position.x);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstMatchNextUnlocked"));

        GameWorld.New(saved: () => { PlayerPrefs.SetInt("StarCount", 20); PlayerPrefs.SetInt("LastPlayRoleId", 4); PlayerPrefs.SetInt("FirstMatchNextUnlocked", 1); });
        Assert.Equal(4, Carousel.m_selectId);
        Assert.Equal(-4f, Carousel.transform.position.x);
    }

    /// <summary>Play on an affordable locked role spends its stars, saves and shows it unlocked with the effect and updates the others; too few stars change nothing.</summary>
    [Fact]
    public void PlayUnlocksRoleWithStars()
    {
        GameWorld.New(saved: () => PlayerPrefs.SetInt("StarCount", 20));
        Assert.Equal(3, Carousel.m_selectId);
        Assert.Equal(RoleLockType.CAN_UNLOCK, Role(4).m_roleLockType);
        Host.Execute("tap PlayButton");
        Assert.Equal(10, PlayerPrefs.GetInt("StarCount"));
        Assert.Equal("2_3", PlayerPrefs.GetString("RoleUnlockIds"));
        Assert.Equal(RoleLockType.UNLOCKED, Role(3).m_roleLockType);
        Assert.Equal(Role(3).transform.parent, EngineHost.FindActive("Effect_jiesuojiesuo(Clone)").Single().transform.parent);
        Assert.Single(EngineHost.FindActive("Effect_bingbao"));
        Assert.Equal(RoleLockType.CANNOT_UNLOCK, Role(4).m_roleLockType);
        Assert.Equal(RoleLockType.CANNOT_UNLOCK, Role(5).m_roleLockType);
        Assert.Single(EngineHost.FindActive("PlayButton"));

        GameWorld.New(saved: () => { PlayerPrefs.SetInt("StarCount", 5); PlayerPrefs.SetInt("LastPlayRoleId", 3); PlayerPrefs.SetInt("FirstMatchNextUnlocked", 1); });
        Host.Execute("tap PlayButton");
        Assert.Equal(5, PlayerPrefs.GetInt("StarCount"));
        Assert.False(PlayerPrefs.HasKey("RoleUnlockIds"));
        Assert.Equal(RoleLockType.CANNOT_UNLOCK, Role(3).m_roleLockType);
        Assert.Empty(EngineHost.FindActive("Effect_jiesuojiesuo(Clone)"));
    }

    /// <summary>Before 24 h the lock screen counts down and offers only Return; after, its unlock brings the playable role 1 into the carousel.</summary>
    [Fact]
    public void NextDayRoleUnlocks()
    {
        GameWorld.New();
        PlayRound();
        Assert.Matches(@"^23:59:5\d$", EngineHost.FindActive("RoleLockLabel").Single().GetComponent<UILabel>().text);
        Assert.Empty(EngineHost.FindActive("RoleLockButton"));
        Host.Execute("tap ReturnButton");
        Assert.Empty(EngineHost.FindActive("RoleLockUI(Clone)"));
        Host.Execute("tap Restart");
        Assert.Equal(4, EngineHost.FindComponents<RoleStateBehaviourScript>().Count);
        Assert.True(Carousel.CanPlay());

        GameWorld.New(saved: () => PlayerPrefs.SetString("FirstLoginTime", DateTimeTool.DateTimeToString(DateTimeTool.NowTime.AddHours(-25))));
        PlayRound();
        Assert.Empty(EngineHost.FindActive("ReturnButton"));
        Host.Execute("tap RoleLockButton");
        Assert.Equal(1, PlayerPrefs.GetInt("PullNextDay"));
        Assert.Equal(RoleLockType.MORROW_UNLOCKED, Role(1).m_roleLockType);
        Assert.Equal(1, Carousel.m_selectId);
        Assert.True(Carousel.CanPlay());
        Assert.Equal(Role(1).transform.parent, EngineHost.FindActive("Effect_jiesuojiesuo(Clone)").Single().transform.parent);
        Host.Execute("tap Restart");
        Assert.Equal(1, Carousel.m_selectId);
        Assert.Equal(5, EngineHost.FindComponents<RoleStateBehaviourScript>().Count);
    }

    /// <summary>The report's Unlock opens the start screen on a fresh carousel centred on the first role that can be unlocked.</summary>
    [Fact]
    public void ReportUnlockCentresUnlockableRole()
    {
        GameWorld.New(saved: () => { PlayerPrefs.SetInt("StarCount", 10); PlayerPrefs.SetInt("BoardCount", 3); PlayerPrefs.SetInt("FirstMatchNextUnlocked", 1); });
        PlayRound();
        Host.Execute("tap Unlock");
        Assert.Single(EngineHost.FindActive("PlayButton"));
        Assert.Equal(3, Carousel.m_selectId);
        Assert.Equal(-2f, Carousel.transform.position.x);
        Assert.Equal(RoleLockType.CAN_UNLOCK, Role(3).m_roleLockType);
    }

    /// <summary>The open countdown ticks from the saved first launch and switches to the unlock button at zero.</summary>
    [Fact]
    public void CountdownReachingZeroOffersUnlock()
    {
        GameWorld.New();
        PlayRound();
        PlayerPrefs.SetString("FirstLoginTime", DateTimeTool.DateTimeToString(DateTimeTool.NowTime.AddHours(-1)));
        Host.Execute("wait 1");
        Assert.Matches(@"^22:59:5\d$", EngineHost.FindActive("RoleLockLabel").Single().GetComponent<UILabel>().text);
        Assert.Empty(EngineHost.FindActive("RoleLockButton"));
        PlayerPrefs.SetString("FirstLoginTime", DateTimeTool.DateTimeToString(DateTimeTool.NowTime.AddHours(-24)));
        Host.Execute("wait 1");
        Assert.Single(EngineHost.FindActive("RoleLockButton"));
        Assert.Empty(EngineHost.FindActive("ReturnButton"));
    }

    /// <summary>GetRoleScriptByID finds the role of the id asked, and UpdatePosition stops at both ends.</summary>
    [Fact]
    public void LookupAndPositionBounds()
    {
        GameWorld.New();
        Assert.Equal(4, Carousel.GetRoleScriptByID(4).m_roleId);
        Assert.Null(Carousel.GetRoleScriptByID(1));
        Carousel.UpdatePosition(-9);
        Assert.Equal(-8f, Carousel.transform.position.x);
        Carousel.UpdatePosition(20);
        Assert.Equal(0f, Carousel.transform.position.x);
    }
}
