using UnityEngine;
using Xunit;

/// <summary>Tests of the start, as the example starts the game.</summary>
public class StartTests
{
    /// <summary>A new game opens on the start screen with its play button.</summary>
    [Fact]
    public void StartScreenOpens()
    {
        GameWorld.New();
        Assert.Single(EngineHost.FindActive("PlayButton"));
    }
}
