using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartReadsSettingsInitsGameAndReachesLogin()
    {
        TestGame.Start();
        PlayerLoop.Run(5);

        Assert.Null(PlayerLoop.LastException);
        Assert.Equal("LoginUI", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("GameMain"));
        Assert.Equal("127.0.0.1", GameIpConfig_bw.IpGetServerIp);
        Assert.Equal(1, GameDataLoaderConfig_bw.DataLoaderFlag);
        Assert.NotNull(ExlDataMgr.Text);
    }
}
