using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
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

    [Fact]
    public void UpdateDownloadsAndCachesBundlesTablesComeFromDataAndLoginIsReached()
    {
        using var update = new UpdateStart();
        Assert.Equal("LoginUI", update.Start());

        Assert.Null(PlayerLoop.LastException);
        Assert.Equal(0, GameDataLoaderConfig_bw.DataLoaderFlag);
        Assert.NotNull(ExlDataMgr.Text);   // read from the data bundle: this copy's Resources has no Data folder
        Assert.Equal("1.0.1.1", File.ReadAllText(Path.Combine(update.Cache, "version.txt")));
        Assert.True(File.Exists(Path.Combine(update.Cache, "data.ab")));
        Assert.True(File.Exists(Path.Combine(update.Cache, "Assets/Resources/CartoonTree/Role.ab")));
        Assert.Contains("Assets/Resources/CartoonTree/Role.asset.json$", File.ReadAllText(Path.Combine(update.Cache, "versionMD5.txt")));
    }

    [Fact]
    public void SecondStartDownloadsOnlyWhatChanged()
    {
        using var update = new UpdateStart();
        update.Start();
        // The extra newline changes this file's content and so its MD5 under the new version. That
        // makes Role.ab the one content bundle the next start should fetch.
        File.AppendAllText(Path.Combine(update.ServerResources, "CartoonTree/Role.asset.json"), "\n");
        update.Server.Publish("1.0.2.1");
        // Only the second start's requests are counted.
        update.Server.Requests.Clear();

        Assert.Equal("LoginUI", update.Start());

        Assert.Null(PlayerLoop.LastException);
        // A bundle may be requested more than once, and ordinal order makes the comparison
        // independent of request order.
        var bundles = update.Server.Requests.Where(r => r.EndsWith(".ab")).Distinct().OrderBy(r => r, StringComparer.Ordinal);
        Assert.Equal(new[] { "/source/Assets/Resources/CartoonTree/Role.ab", "/source/bundleDepend.ab", "/source/versionMD5.ab" }, bundles);
        Assert.Equal("1.0.2.1", File.ReadAllText(Path.Combine(update.Cache, "version.txt")));
        Assert.NotNull(ExlDataMgr.Text);
    }

    /// <summary>
    /// A start against the stand-in update server on a free port: a copy of the game's Resources whose
    /// settings say dataLoader=0, resLoader=0 and point BundleConfig at the server (127.0.0.1) and at a
    /// cache folder. Each Start is a fresh start of the program (a new Global and GameMain_bw, the cache
    /// kept); Dispose puts the game's own Resources and settings back.
    /// </summary>
    internal sealed class UpdateStart : IDisposable
    {
        readonly string _dir = Directory.CreateTempSubdirectory("bw-update").FullName;
        readonly string _resources, _gameResources = Resources.RootPath;
        GameObject _main;
        public readonly string ServerResources, Cache;
        public readonly UpdateServer Server;

        public UpdateStart([CallerFilePath] string thisFile = "")
        {
            string src = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", "..", "src", "Resources"));
            ServerResources = TestGame.CopyFolder(src, Path.Combine(_dir, "server"));
            _resources = TestGame.CopyFolder(src, Path.Combine(_dir, "client"));
            // With no Data folder in the client copy, the tables can only come from the downloaded
            // data bundle.
            Directory.Delete(Path.Combine(_resources, "Data"), true);
            Cache = Path.Combine(_dir, "cache");
            Server = new UpdateServer(ServerResources);
            Server.Publish("1.0.1.1");
            string config = Path.Combine(_resources, "ClientConfig");
            // Replace leaves the text as it is if the exact pair is absent, so the settings must
            // hold dataLoader=1 and resLoader=1 as written.
            File.WriteAllText(Path.Combine(config, "LoaderConfig.txt"), File.ReadAllText(Path.Combine(config, "LoaderConfig.txt"))
                .Replace("dataLoader=1", "dataLoader=0").Replace("resLoader=1", "resLoader=0"));
            // The URL must match the settings text exactly to be redirected to the server. The
            // cache path is appended after the file's text.
            File.WriteAllText(Path.Combine(config, "BundleConfig.txt"), File.ReadAllText(Path.Combine(config, "BundleConfig.txt"))
                .Replace("http://127.0.0.1:8880/source/versionUpdate.xml", Server.VersionUrl) + "android_cache_path=" + Cache + "\n");
        }

        /// <summary>Starts the program as the host does and runs it until the update ends; the level it then loads.</summary>
        public string Start()
        {
            Fresh();
            Resources.RootPath = _resources;
            string level = null;
            // The first level loaded marks the end of the update. Resetting LevelBuilder
            // afterwards keeps later loads from writing here.
            Application.LevelBuilder = name => level = name;
            _main = new GameObject("GameMain");
            _main.AddComponent<GameMain_bw>();
            // If no level loads within 1000 frames, Start returns null.
            TestGame.RunUntil(() => level != null, 1000);
            Application.LevelBuilder = null;
            return level;
        }

        // What a new run of the program would not have: the last start's Global (its bundle manager) and entry object.
        void Fresh()
        {
            if (_main != null) UnityEngine.Object.DestroyImmediate(_main);
            // Destroyed on every call, the first included, so each start builds its own Global.
            UnityEngine.Object.DestroyImmediate(Global.Instance.gameObject);
        }

        public void Dispose()
        {
            Fresh();
            Server.Dispose();
            // The root goes back before the settings and game are initialised again, so both read
            // the game's own Resources for the tests that follow.
            Resources.RootPath = _gameResources;
            Singleton<GameClientConfig_bw>.Instance.Init();
            Singleton<Game>.Instance.InitGame_bw();
            Directory.Delete(_dir, true);
        }
    }
}
