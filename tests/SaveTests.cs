using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void LoginSavesReadBackWithNoPlainValueInThePrefsFile()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
        EngineHost.Reset();
        new GameObject("GameAntiCheatManager").AddComponent<GameAntiCheatManager>();

        GameDataManager.SetUserId("u42");
        GameDataManager.SetUserAccount("alice");
        GameDataManager.SetUserRole(3);

        Assert.Equal("u42", GameDataManager.GetUserId());
        Assert.Equal("alice", GameDataManager.GetUserAccount());
        Assert.Equal(3, GameDataManager.GetUserRole());
        Assert.Equal("", GameDataManager.GetUserPassword());
        string text = File.ReadAllText(file);
        Assert.DoesNotContain("alice", text);
        Assert.DoesNotContain("userAccount", text);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(9, 0)]
    [InlineData(10, 1)]
    [InlineData(20000, 10)]
    public void VipLevelFollowsTheTopUpSteps(long leichong, int level)
    {
        GameDataManager.gameData_getrolestatus.leichong = leichong;
        Assert.Equal(level, GameDataManager.GetVipLevel());
    }
}
