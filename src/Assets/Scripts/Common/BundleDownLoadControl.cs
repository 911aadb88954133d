/*
 * Keeps the local copy of asset bundles and game data in step with the server, and loads bundles
 * from that copy at runtime. At start, InitNew either copies the bundles packed with the build
 * into the local cache or goes straight to CompareLocalAndServerVersion. That check downloads a
 * newer installer, the bundles whose MD5 differs, and the data bundle, raising the matching part
 * of the local four-part version string after each stage. DoInitLocalData then loads the
 * dependency list and the data bundle from the cache. At runtime, DownLoad queues asset lists with
 * their dependencies, and Update runs one request at a time across parallel coroutines that fill
 * _dictLocalCatchs, which LoadBundleResource reads.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;

public class BundleDownLoadControl : MonoBehaviour
{
    /// <summary>
    /// Base names of the MD5 list, the dependency list and the data bundle; the loading code writes
    /// these names as literals with '.ab' appended.
    /// </summary>
    public const string Md5FileName = "versionMD5";
    public const string DependFileName = "bundleDepend";
    public const string DataFileName = "data";

    /// <summary>
    /// UpdateChannelType sets isUpdateChannelType and DoInitLocalData sets isInitEndOver; whichever
    /// of the two finishes second calls ScreenTweenEnd.
    /// </summary>
    private bool isUpdateChannelType;
    private bool isInitEndOver;
	/// <summary>
	/// moveAssetIndex counts copies finished by MoveStreamAssetToCacheOne, including skipped and
	/// failed ones, and currentMoveAssetIndex counts the ones still in flight.
	/// </summary>
	private int moveAssetIndex;

	/// <summary>
	/// Soft limit on copies in flight. Once it is reached, MoveStreamingAssetToCache pauses one
	/// frame before each further start rather than waiting for a copy to finish.
	/// </summary>
	private int maxMoveAssetIndex = 10;
	private int currentMoveAssetIndex;

    /// <summary>
    /// 加载本地资源
    /// </summary>
    /// <param name="assetName"></param>
    /// <param name="resName"></param>
    /// <param name="bMainAsset"></param>
    /// <returns></returns>
    public UnityEngine.Object LoadBundleResource(string assetName, string resName = "", bool bMainAsset = true, Type type = null, bool isUI = false)
    {
        // With bundles off, or for UI assets, the path becomes a Resources path:
        // 'Assets/Resources/Textures/a.asset' becomes 'Textures/a'. Everything from the first dot
        // on is dropped.
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 1 || isUI)
        {
            assetName = assetName.Replace("Assets/Resources/","");
            assetName = assetName.Split('.')[0];
            return Resources.Load(assetName);
        }

        // Bundle mode only reads bundles already cached by DownLoad; an asset that is not cached
        // returns null rather than being loaded.
        AssetBundle textureBundle = FindBundleInCache(assetName, false);
        UnityEngine.Object obj = null;
        if (textureBundle != null)
        {
            // bMainAsset returns the bundle's main asset; otherwise resName and type select an
            // asset inside the bundle.
            if (bMainAsset)
            {
                obj = textureBundle.mainAsset;
            }
            else
            {
                obj = textureBundle.Load(resName, type);
            }
        }

        return obj;
    }


     //加载音频
    public AudioClip LoadMusic(string musicPath)
    {
        AudioClip clip = null;
        // In bundle mode the clip is read from the local cache as an MP3 under Assets/Resources; a
        // null read gives a null clip.
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 1)
        {
            return Resources.Load(musicPath) as AudioClip;
        }

        string assetPath = "Assets/Resources/" + musicPath + ".mp3";
        
        assetPath = "Assets/Resources/" + musicPath + ".mp3";
       
        WWW localWWW = _localResourceControl.Read(assetPath);

        if (localWWW != null)
        {
            clip = localWWW.GetAudioClip(false, true, AudioType.MPEG);
            clip.name = musicPath;
        }
        return clip;
    }

    /// <summary>
    /// 'Textures/x' becomes 'Assets/Resources/Textures/x.asset', the key form used by DownLoad and
    /// the bundle cache; a null or empty name gives an empty string.
    /// </summary>
    public static string GetDownLoadAssetPath(string name)
    {
        if (name == null || name == string.Empty)
        {
            return string.Empty;
        }

        return "Assets/Resources/" + name + ".asset";
    }


    /// <summary>
    /// 如果卸载本地资源,则
    /// </summary>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public AssetBundle FindBundleInCache(string assetName, bool destoryInCacheBundle)
    {
        // With destoryInCacheBundle true, the entry leaves the cache without being unloaded, so
        // the caller becomes responsible for the returned bundle.
        AssetBundle assetBundle = null ;
        _dictLocalCatchs.TryGetValue(assetName, out assetBundle);
        if (destoryInCacheBundle)
        {
            _dictLocalCatchs.Remove(assetName);
        }
        return assetBundle;
    }


    /// <summary>
    /// 检测当前资源是否存在
    /// </summary>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public bool CheckBundleExist(string assetName)
    {
        return _dictLocalCatchs.ContainsKey(assetName);
    }



    /// <summary>
    /// Loaded bundles, keyed by the asset path passed to DownLoad. DoThreadDownLoad fills it;
    /// DestroyBundle, DestoryAllBundle and FindBundleInCache remove entries.
    /// </summary>
    private Dictionary<string, AssetBundle> _dictLocalCatchs = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// Reads and writes files in the local cache, including the version file and the local MD5
    /// list. It is created in InitNew, so InitNew must run before any other loading call.
    /// </summary>
    private LocalBundleControl_bw _localResourceControl;
    /// <summary>
    /// True while Update is running a queued request; only one request loads at a time.
    /// </summary>
    private bool _bInLoading;

    /// <summary>
    /// Pending DownLoad requests, served first in, first out by Update.
    /// </summary>
    private LinkedList<ResourceLoadInfo> mResourceLoadInfos = new LinkedList<ResourceLoadInfo>();
    /// <summary>
    /// MD5 of each asset in the local cache, kept in step with the local MD5 file through
    /// AppendMD5ToFile and ReplaceMd5ToFile.
    /// </summary>
    private Dictionary<string, string> _dictLocalMD5 = new Dictionary<string, string>();

    /// <summary>
    /// Base URL for every update download, taken from the server version file.
    /// </summary>
    private string m_urlHttpRoot = string.Empty;
    private ResVersionUrlConfig_bw _serverVersion;

    /// <summary>
    /// 获取md5文件
    /// </summary>
    /// <returns></returns>
    void GetVersionMd5List(AssetBundle ab, Dictionary<string, string> cacheMd5)
    {
        // Each line of the list is 'assetName$md5'. A line without '$' fails on kv[1], and a
        // repeated asset name throws in Add. The bundle and its text are unloaded afterwards.
        TextAsset mainAsset = ab.mainAsset as TextAsset;
        MemoryStream stream = new MemoryStream(mainAsset.bytes);
        StreamReader reader = new StreamReader(stream);

        while (!reader.EndOfStream)
        {
            string line = reader.ReadLine();
            string[] kv = line.Split('$');
            if (kv[0] != null)
            {
                cacheMd5.Add(kv[0], kv[1]);
            }
        }

        reader.Close();
        ab.Unload(true);
        Resources.UnloadAsset(mainAsset);
    }

    /// <summary>
    /// 把依赖包的中所有资源引用放入内存
    /// </summary>
    /// <param name="ab"></param>
    void InitBundleDepend(AssetBundle ab)
    {
        // Hands the whole dependency text to DependControl, which later answers FindBundleDepends
        // from it; the bundle is unloaded once parsed.
        TextAsset mainAsset = ab.mainAsset as TextAsset;
        string text = mainAsset.text;
        Singleton<DependControl>.Instance.Begin_bw(text);
        ab.Unload(true);
        Resources.UnloadAsset(mainAsset);
    }

    /// <summary>
    /// 删除本地加载过的资源
    /// </summary>
    /// <param name="assetName"></param>
    public void DestroyBundle(string assetName, bool unloadAllLoadObjects)
    {
        // Unloads the bundle and every cached bundle listed as its dependency, even one that
        // another cached bundle also depends on.
        if (_dictLocalCatchs.ContainsKey(assetName))
        {
            AssetBundle assetBundle = _dictLocalCatchs[assetName];
            if (assetBundle != null)
            {
                assetBundle.Unload(unloadAllLoadObjects);
            }
            _dictLocalCatchs.Remove(assetName);

            List<string> dependBundles = Singleton<DependControl>.Instance.FindBundleDepends(assetName);
            if (dependBundles != null)
            {
                foreach (var value in dependBundles)
                {
                    if (_dictLocalCatchs.ContainsKey(value))
                    {
                        AssetBundle depAssetBundle = _dictLocalCatchs[value];
                        depAssetBundle.Unload(unloadAllLoadObjects);
                        _dictLocalCatchs.Remove(value);
                    }
                }
            }
        }
    }

    public void DestoryAllBundle(bool unloadAllLoadObjects)
    {
        if (_dictLocalCatchs == null)
        {
            return;
        }

        // Every cached bundle is unloaded with the given flag before the dictionary is cleared.
        foreach (KeyValuePair<string, AssetBundle> item in _dictLocalCatchs)
        {
            AssetBundle assetBundle = item.Value;
            if (assetBundle != null)
            {
                assetBundle.Unload(unloadAllLoadObjects);
            }
        }

        _dictLocalCatchs.Clear();
    }


    public void DownLoad(List<string> assets, DownLoadCallbackDel callbackDel, object userData = null, bool isMp3 = false, bool useLocal = true)
    {
        // A null or empty list completes at once: the callback gets userData and nothing is
        // queued.
        if (assets == null || assets.Count == 0)
        {
            if (GameDataLoaderConfig_bw.ResLoaderFlag == 1)
            {
                if (callbackDel != null)
                {
                    callbackDel(userData);
                }
                return;
            }

            if (callbackDel != null)
            {
                callbackDel(userData);
            }
            return;
        }

        var allFinalAsset = new List<string>();
        // Builds the load order with each asset's dependencies ahead of it, skipping dependencies
        // already listed. For assets [A], where A depends on B and C, the list becomes B, C, A.
        foreach (string asset in assets)
        {
            List<string> depends = Singleton<DependControl>.Instance.FindBundleDepends(asset);
            
            if (depends != null)  
            {
                foreach (var dependItem in depends)
                {
                    if (!allFinalAsset.Contains(dependItem))
                    {
                        allFinalAsset.Add(dependItem);
                    }
                }              
            }

            allFinalAsset.Add(asset);
        }

        ResourceLoadInfo downLoadInfo = new ResourceLoadInfo();
        downLoadInfo.assets = allFinalAsset;
        downLoadInfo.callbackDel = callbackDel;
        downLoadInfo.useLocal = useLocal;
        downLoadInfo.userData = userData;
        downLoadInfo.isMp3 = isMp3;


        // With bundles off there is nothing to load, so the callback runs straight away instead of
        // the request being queued.
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 1)  //都从本地读取，不需要更新资源
        {
            if (downLoadInfo.callbackDel != null)
            {
                downLoadInfo.callbackDel(downLoadInfo.userData);
            }

            return;
        }

        // Update starts this on a later frame, once any earlier request has finished.
        mResourceLoadInfos.AddLast(downLoadInfo);
  
    }


    private string GetLocalLoadName(string asset, bool isMp3)
    {
        if (!isMp3)
        {
            // 'Assets/Resources/x.asset' becomes 'Assets/Resources/x.ab'; MP3 names are kept as
            // they are.
            return asset.Split('.')[0] + ".ab";
        }
        else
        {
            return asset;
        }
    }

    private string GetResHttpUrl(string assetName)
    {
        // Maps the name to its '.ab' file, then escapes spaces as %20; no other characters are
        // escaped.
        assetName = GetAssetLoadName(assetName);

        System.Text.StringBuilder builder = new StringBuilder();
        foreach (char val in assetName)
        {
            if (val == ' ')
            {
                builder.Append("%20");
            }
            else
            {
                builder.Append(val);
            }
        }

        return builder.ToString();
    }

    private List<ThreadDownloadInfo> _threadIndownList = new List<ThreadDownloadInfo>();
    /// <summary>
    /// Maximum number of parallel coroutines (not threads) that a request or a copy job is split
    /// across.
    /// </summary>
    private int _ThreadCount = 100;

    /// <summary>
    /// Sum of the chunk sizes before index, which is the start offset of that chunk in the asset
    /// list.
    /// </summary>
    private int getRangeIndex(List<int> countlist, int index)
    {
        int count = 0;
        for (int i = 0; i < index; i++)
        {
            count += countlist[i];
        }
        return count;
    }

    public void StopAllDownloads()
    {
        // Drops queued and running requests. StopAllCoroutines also stops any version-check or
        // copy coroutine running on this component.
        mResourceLoadInfos.Clear();
        _bInLoading = false;
        _currentLoadInfo = null;
        _threadIndownList.Clear();
        StopAllCoroutines();
        if (_wwwList.Count > 0)
        {
            foreach (var www in _wwwList)
            {
                if (www != null)
                {
                    www.Dispose();
                }
            }
        }
        _wwwList.Clear();
    }
    /// <summary>
    /// Runs one request by resetting the shared state and starting the chunk coroutines; Update
    /// detects completion through BeThreadDownloadOver.
    /// </summary>
    private void ThreadDownload(ResourceLoadInfo downLoadUnit)
    {
        _wwwList.Clear();
        _bInLoading = true;
        var count = downLoadUnit.assets.Count;
        var exit = 0;
        _threadIndownList = new List<ThreadDownloadInfo>();
        _currentLoadInfo = downLoadUnit;

        // Splits count assets into _ThreadCount chunks and spreads the remainder over the first
        // chunks. 250 assets give 50 chunks of 3 and 50 of 2; 7 assets give seven chunks of 1 and
        // the rest empty.
        List<int> numlist = new List<int>();
        for (int i = 0; i < _ThreadCount; i++)
        {
            numlist.Add(count / _ThreadCount);
        }
        int other = count % _ThreadCount;
        for (int i = 0; i < other; i++)
        {
            numlist[i]++;
        }
       
        // Non-empty chunks always form a prefix of numlist, so a chunk's position in
        // _threadIndownList equals i, which DoThreadDownLoad uses as threadId.
        for (int i = 0; i < _ThreadCount; i++)
        {
            if (numlist[i] > 0)
            {
                _threadIndownList.Add(new ThreadDownloadInfo());
                List<string> subList = null;
                subList = downLoadUnit.assets.GetRange(getRangeIndex(numlist, i), numlist[i]);
                // StartCoroutine runs each coroutine up to its first yield before returning, so
                // _inLoading is already true when Update checks.
                StartCoroutine(DoThreadDownLoad(subList, i));
            }
        }
    }
    private IEnumerator DoThreadDownLoad(List<string> assets, int threadId)
    {
        // Cleared only after the last asset of this chunk has been handled.
        _threadIndownList[threadId]._inLoading = true;
        foreach (string asset in assets)
        {
            // Assets already cached are skipped and are not counted in _cout.
            if (_dictLocalCatchs.ContainsKey(asset))
            {
                continue;
            }

            string assetName = GetLocalLoadName(asset, false);
            // The read comes from the local cache written during the update, not from the server.
            WWW localWWW = _localResourceControl.Read(assetName);
            // Kept in _wwwList so StopAllDownloads can dispose reads still in flight.
            _wwwList.Add(localWWW);
            yield return localWWW;
            // A failed read is logged and counted, but nothing is cached, so later
            // LoadBundleResource calls for that asset return null.
            if (localWWW.error != null)
            {
                Debug.Log("DownLoad Error: " + localWWW.error);
            }
            else
            {

                if (!_dictLocalCatchs.ContainsKey(asset))
                {
                    _dictLocalCatchs.Add(asset, localWWW.assetBundle);
                }
            }
            _threadIndownList[threadId]._cout++;
            localWWW.Dispose();
            localWWW = null;
        }
        _threadIndownList[threadId]._inLoading = false;
    }

    private bool BeThreadDownloadOver()
    {
        // An empty or null list counts as finished.
        if (_threadIndownList != null && _threadIndownList.Count > 0)
        {
            foreach (var item in _threadIndownList)
            {
                if (item._inLoading)
                {
                    return false;
                }
            }
        }

        return true;
    }
    private ResourceLoadInfo _currentLoadInfo;

    private bool _bInMoving;
    private List<ThreadMoveAssetInfo> _ThreadInMoveList = new List<ThreadMoveAssetInfo>();



    private string _version;
    private string UpdateServerVersionToLocal(string localVersionStr, string serverVersion, int type)
    {
        string[] localversion = localVersionStr.Split('.');
        string[] serverversion = serverVersion.Split('.');
        localversion[type] = serverversion[type];
        string newVersion = localversion[0] + "." + localversion[1] + "." + localversion[2] + "." + localversion[3];
        _localResourceControl.WriteNewVersionFile(newVersion);
        return newVersion;
    }

    private string GetUpdateClientName()
    {
        // The Platform setting picks the installer's folder on the update server. Codes 1 to 6
        // have one folder each; 7, 8 and 10 to 13 share one; 0 uses Default/; any other code gets
        // no folder.
        int channelType = Singleton<GamePlayerConfig_bw>.Instance.GetInteger("Platform");
        string dir = string.Empty;
        if (channelType == 1)          //UC
        {
            dir = "UC/";
        }
        else if (channelType == 2)      //360
        {
            dir = "QH360/";
        }
        else if (channelType == 3)      //当乐
        {
            dir = "DK/";
        }
        else if (channelType == 4)      //当乐
        {
            dir = "DJ/";
        }
        else if (channelType == 5)      //安峰
        {
            dir = "Gfan/";
        }
        else if (channelType == 6)      //豌豆荚
        {
            dir = "WDJ/";
        }
        else if(channelType == 7 || channelType == 8 || channelType == 10 || channelType == 11 || channelType == 12 || channelType == 13)      //melot
        {
            dir = "CK/";
        }
        else if (channelType == 0)
        {
            dir = "Default/";
        }
        string name = "BlackWing.apk";
       
        name = "BlackWing.apk";
        
        return dir + name;
    }

 
    private IEnumerator CompareLocalAndServerVersion()
    {
        WWW serverVersionWWW = new WWW(BundleConfig.ServerVersionUrl);
        _downLoadTimeout = 0;
        // Stall timeout used by every timed download below. Time only adds up while progress stays
        // at 0, any progress resets it, and more than 15 seconds without progress aborts the whole
        // check with ConnectFails.
        while (!serverVersionWWW.isDone)
        {
            if (serverVersionWWW.progress == 0)
            {
                _downLoadTimeout += Time.deltaTime;
            }
            else
            {
                _downLoadTimeout = 0;
            }
            if (_downLoadTimeout > 15)
            {
                m_textLabel.text = GameTexts_bw.ConnectFails;
                serverVersionWWW.Dispose();
                Debug.LogError("Server version url can't load !!!");
                yield break;
            }
            yield return 1;
        }

        if (serverVersionWWW.error != null)
        {
            m_textLabel.text = GameTexts_bw.ConnectFails;
            Debug.LogError("Server version url can't load !!!");
            yield break;
        }

        // The parsed server version file supplies the update URL root, the server game version,
        // and the IsNewCode, IsNewResource and IsNewData checks.
        ResVersionUrlConfig_bw serverVersion = new ResVersionUrlConfig_bw(serverVersionWWW.bytes);

        serverVersionWWW.Dispose();
        serverVersionWWW = null;

        m_urlHttpRoot = serverVersion.updatepath;
        string localVersionStr = _localResourceControl.GetLocalCacheVersion();

        VersionManager_bw localVersion = VersionManager_bw.FormatVersion(localVersionStr);

        //  不是最新代码，则首先下载apk,准备更新
        bool isNewCode = serverVersion.IsNewCode(localVersion);
        // A newer code version comes first: the installer is downloaded, written to the local
        // cache and handed to the install plugin, and the application quits, so the resource and
        // data checks do not run in that pass.
        if (isNewCode)
        {
            string installName = GetUpdateClientName();
            m_textLabel.text = GameTexts_bw.UpdateClient;
            string versionName = "000";

            if(versionName != serverVersion.gameversion.strVersion)
            {
				_sliderVal = 0F;
                WWW clientWWW = new WWW(m_urlHttpRoot + installName);
                _downLoadTimeout = 0;
                while (!clientWWW.isDone)
                {
                    if (clientWWW.progress == 0)
                    {
                        _downLoadTimeout += Time.deltaTime;
                    }
                    else
                    {
                        _downLoadTimeout = 0;
                    }
                    if (_downLoadTimeout > 15)
                    {
                        m_textLabel.text = GameTexts_bw.ConnectFails;
                        clientWWW.Dispose();
                        yield break;
                    }
					_sliderVal = clientWWW.progress;
                    yield return 1;
                }

                if (clientWWW.error != null)
                {
                    m_textLabel.text = GameTexts_bw.UpdateClientFails;
                    Debug.Log("Server client can't load" + clientWWW.error);
                    yield break;
                }
	
				_localResourceControl.Write(clientWWW.bytes, installName);
                m_textLabel.text = GameTexts_bw.BulidInstall;
            }
			Singleton<PluginMgr>.Instance.InstallDownLoadClient(BundleConfig.LOCAL_RESOURCE_PATH + installName);
            Application.Quit();
            yield break;
        }

        // 新资源
        bool isNewRes = serverVersion.IsNewResource(localVersion);
        List<string> allDownLoadList = new List<string>();

        // The resource update is skipped entirely while bundles are off, even when the server has
        // newer resources.
        if (isNewRes && GameDataLoaderConfig_bw.ResLoaderFlag == 0)
        {
           //下载新的MD5
            m_textLabel.text = GameTexts_bw.UpdateResource1;
            // The server MD5 list and the dependency bundle must both load before any file is
            // compared.
            WWW serverMd5WWW = new WWW(m_urlHttpRoot + "versionMD5.ab");
            _downLoadTimeout = 0;
            while (!serverMd5WWW.isDone)
            {
                if (serverMd5WWW.progress == 0)
                {
                    _downLoadTimeout += Time.deltaTime;
                }
                else
                {
                    _downLoadTimeout = 0;
                }
                if (_downLoadTimeout > 15)
                {
                    m_textLabel.text = GameTexts_bw.ConnectFails;
                    serverMd5WWW.Dispose();
                    Debug.LogError("Server md5Data can't load !!!");
                    yield break;
                }
                yield return 1;
            }

            if (serverMd5WWW.error != null)
            {
                m_textLabel.text = GameTexts_bw.UpdateResourceFails1;
                Debug.LogError("Server md5Data can't load !!!" + serverMd5WWW.error);
                yield break;
            }

            WWW dependMd5WWW = new WWW(m_urlHttpRoot + "bundleDepend.ab");
            _downLoadTimeout = 0;
            while (!dependMd5WWW.isDone)
            {
                if (dependMd5WWW.progress == 0)
                {
                    _downLoadTimeout += Time.deltaTime;
                }
                else
                {
                    _downLoadTimeout = 0;
                }
                if (_downLoadTimeout > 15)
                {
                    m_textLabel.text = GameTexts_bw.ConnectFails;
                    dependMd5WWW.Dispose();
                    Debug.LogError("Server dependAB can't load !!!");
                    yield break;
                }
                yield return 1;
            }

            if (dependMd5WWW.error != null)
            {
                m_textLabel.text = GameTexts_bw.UpdateResourceFails2;
                Debug.LogError("Server dependAB can't load !!!" + dependMd5WWW.error);
                yield break;
            }

            // Dependencies are taken from the server copy, so they match the files about to be
            // downloaded.
            InitBundleDepend(dependMd5WWW.assetBundle);
            dependMd5WWW.assetBundle.Unload(false);
            dependMd5WWW = null;

            Dictionary<string, string> serverMd5List = new Dictionary<string, string>();
            GetVersionMd5List(serverMd5WWW.assetBundle, serverMd5List);

            int index = 0;
            _sliderVal = 0;
            // Progress is the share of list entries checked so far: entry 3 of 120 gives 0.025.
            foreach (KeyValuePair<string, string> kv in serverMd5List)
            {
                index = index + 1;
                _sliderVal = (float)index / (float)serverMd5List.Count;
                string k = kv.Key;
                string v = kv.Value;

                // n is 0 when the local MD5 matches, 1 when the asset is new locally, and 2 when
                // its MD5 differs; only non-zero entries are downloaded.
                int n = 0;
                if (_dictLocalMD5.ContainsKey(k))
                {
                    string vv = _dictLocalMD5[k];

                    if (v != vv)
                    {
                        n = 2;
                    }
                }
                else
                {
                    n = 1;
                }


                if (n != 0)
                {
                    m_textLabel.text = GameTexts_bw.UpdateResource2 + "(" + index + "/" + serverMd5List.Count+ ")";
                    // The URL is the '.ab' file name with spaces escaped, under m_urlHttpRoot.
                    string url = GetResHttpUrl(k);
                    WWW updateFileWWW = new WWW(m_urlHttpRoot + url);
                    _downLoadTimeout = 0;
                    while (!updateFileWWW.isDone)
                    {
                        if (updateFileWWW.progress == 0)
                        {
                            _downLoadTimeout += Time.deltaTime;
                        }
                        else
                        {
                            _downLoadTimeout = 0;
                        }
                        if (_downLoadTimeout > 15)
                        {
                            m_textLabel.text = GameTexts_bw.ConnectFails;
                            updateFileWWW.Dispose();
                            Debug.LogError("Server file can't load !!!");
                            yield break;
                        }
                        yield return 1;
                    }

                    // A failed file stops the whole update. Files already written keep their new
                    // MD5 entries, so a rerun compares against them.
                    if (updateFileWWW.error != null)
                    {
                        Debug.LogError("Server file can't load !!!");
                        m_textLabel.text = GameTexts_bw.ConnectFails;
                        yield break;
                    }

                    //先删再写，避免文件夹已存在时Write报错。
                    _localResourceControl.Delete(GetAssetLoadName(k));
                    _localResourceControl.Write(updateFileWWW.bytes, GetAssetLoadName(k));

                    // A new asset appends a line to the local MD5 file and a changed one replaces
                    // its line; the in-memory copy is updated in both cases.
                    if (n == 1)
                    {
                        _localResourceControl.AppendMD5ToFile(k, v);
                        _dictLocalMD5[k] = v;
                    }
                    else if (n == 2)
                    {

                        _localResourceControl.ReplaceMd5ToFile(k, v);
                        _dictLocalMD5[k] = v;
                    }
                    
                  
                    allDownLoadList.Add(k);

                    // Audio files are not bundles, so only other files have their loaded bundle
                    // released.
                    if (!k.ToString().Contains(".mp3") && !k.ToString().Contains(".ogg"))
                    {
                        if (updateFileWWW.assetBundle != null)
                        {
                            updateFileWWW.assetBundle.Unload(false);
                        }
                    }
                    updateFileWWW.Dispose();
                    updateFileWWW = null;
                    
                }
                else
                {
                    m_textLabel.text = GameTexts_bw.OverDocument + "(" + index + "/" + serverMd5List.Count + ")";
                    yield return 0;
                }
            }

            
           
            // The dependency file is fetched again, this time to be saved in the cache, where
            // DoInitLocalData reads it.
            string bundlePath = m_urlHttpRoot + "bundleDepend.ab";
            m_textLabel.text = GameTexts_bw.ResourceDocument;
			_sliderVal = 0;
            WWW bundleWWW = new WWW(bundlePath);
            _downLoadTimeout = 0;
            while (!bundleWWW.isDone)
            {
                if (bundleWWW.progress == 0)
                {
                    _downLoadTimeout += Time.deltaTime;
                }
                else
                {
                    _downLoadTimeout = 0;
                }
                if (_downLoadTimeout > 15)
                {
                    m_textLabel.text = GameTexts_bw.ConnectFails;
                    bundleWWW.Dispose();
                    Debug.LogError("Server depend file can't read.");
                    yield break;
                }
				_sliderVal = bundleWWW.progress;
                yield return 1;
            }

            if (!string.IsNullOrEmpty(bundleWWW.error))
            {
                m_textLabel.text = GameTexts_bw.UpdateResourceFails;
                Debug.LogError("Server depend file can't read. Error:" + bundleWWW.error);
                yield break;
            }
			
			_localResourceControl.Delete("bundleDepend.ab");
			_localResourceControl.Write(bundleWWW.bytes, "bundleDepend.ab");


            bundleWWW.assetBundle.Unload(false);

            bundleWWW.Dispose();
            bundleWWW = null;

            // The resource version is recorded only after every file and the dependency file are
            // saved, so an interrupted update leaves the old resource version in place.
            localVersionStr = UpdateServerVersionToLocal(localVersionStr, serverVersion.gameversion.strVersion, 2);

        }

        // 新数据
        bool isNewData = serverVersion.IsNewData(localVersion);
        WWW serverData = null;
        // The data download polls every 0.01 seconds until the request completes, with no stall
        // timeout.
        if (isNewData && GameDataLoaderConfig_bw.DataLoaderFlag == 0)
        {
            //下载新的数据
            m_textLabel.text = GameTexts_bw.GameData;
            string serverDataUrl = m_urlHttpRoot + "data.ab";
            serverData = new WWW(serverDataUrl);
          
            _sliderVal = 0;
            while (!serverData.isDone)
            {
               _sliderVal = serverData.progress;
               yield return new WaitForSeconds(0.01f);
            }

            if (serverData.error != null)
            {
                m_textLabel.text = GameTexts_bw.GameDataFails;
                Debug.LogError("Server data can't download !!!" + serverData.error);
                yield break;
            }

            _localResourceControl.Delete("data.ab");
            _localResourceControl.Write(serverData.bytes, "data.ab");


            serverData.assetBundle.Unload(false);
            serverData.Dispose();
            serverData = null;

            // Data version part 3 is raised only after data.ab is saved.
            localVersionStr = UpdateServerVersionToLocal(localVersionStr, serverVersion.gameversion.strVersion, 3);
        }
        // Reached after all updates, or when none were needed; every failure above ends the
        // coroutine before this point.
        InitLocalData();
    }

    public void InitLocalData()
    {
        StartCoroutine(DoInitLocalData());
    }

    private IEnumerator DoInitLocalData()
    {
        m_textLabel.text = GameTexts_bw.GoGame;
        // The dependency list is read back from the cache, so it is in memory even when no update
        // ran.
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 0)
        {
			WWW DependABWWW = _localResourceControl.Read("bundleDepend.ab");
            yield return DependABWWW;

            if (DependABWWW.error != null)
            {
                Debug.LogError("local depend can't load !!!" + DependABWWW.error);
                yield break;
            }

            //从localbundle中解析相互引用关系包名，并放入内存
            InitBundleDepend(DependABWWW.assetBundle);
            DependABWWW.assetBundle.Unload(false);
            DependABWWW.Dispose();
            DependABWWW = null;
        }


        //更新数据包
        if (GameDataLoaderConfig_bw.DataLoaderFlag == 0) 
        {
            // The cached data bundle stays loaded and is handed to GameDataLoader_bw.
            WWW localDataWWW = _localResourceControl.Read("data.ab");
            yield return localDataWWW;

            if (localDataWWW.error != null)
            {
                Debug.LogError("local data can't load !!!");
                yield break;
            }

            Singleton<GameDataLoader_bw>.Instance.SetDataAB(localDataWWW.assetBundle);
        }

		// Progress is set to full only once local loading is done.
		_sliderVal = 1f;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        // Whichever finishes second, this or UpdateChannelType, ends the loading screen.
        isInitEndOver = true;
        if (isUpdateChannelType)
        {
            Global.Instance.ScreenTweenEnd();
        }
    }

	
    public void CompareVersions()
    {
        StartCoroutine(CompareLocalAndServerVersion());
    }
    /// <summary>
    /// 获取
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private string GetAssetLoadName(string name)
    {

        // Audio files keep their name, checked case-insensitively; any other name has everything
        // from its first dot replaced by '.ab'.
        if (name.ToLower().Contains(".mp3") || name.ToLower().Contains(".ogg"))
        {
            return name;
        }

        string[] strs = name.Split('.');
        name = strs[0] + ".ab";
        return name;
    }

    /// <summary>
    /// Shared stall timer for the downloads, which run one after another; each download resets it
    /// to 0 before polling.
    /// </summary>
    private float _downLoadTimeout;

  



    /// <summary>
    /// 测试下载网络是否通畅
    /// </summary>
    /// <returns></returns>
    private IEnumerator Test()
    {
        WWW serverVersionWWW = new WWW("http://203.0.113.10:8880/source/versionUpdate.xml");
        yield return serverVersionWWW;
        // Only a failure changes the label; success leaves it unchanged.
        if (serverVersionWWW.error != null)
        {
            Debug.LogError("Server version url can't load !!!");
            m_textLabel.text = GameTexts_bw.ConnectFails;
            yield break;
        }
    }

    /// <summary>
    /// 获取默认的渠道号
    /// </summary>
    /// <returns></returns>
    private IEnumerator UpdateChannelType()
    {
        WWW serverVersionWWW = new WWW(BundleConfig.ServerVersionUrl);
        yield return serverVersionWWW;
        // On failure isUpdateChannelType stays false, so DoInitLocalData does not end the loading
        // screen itself.
        if (serverVersionWWW.error != null)
        {
            m_textLabel.text = GameTexts_bw.ConnectFails;
            Debug.LogError("Server version url can't load !!!");
            yield break;
        }

        ResVersionUrlConfig_bw serverVersion = new ResVersionUrlConfig_bw(serverVersionWWW.bytes);

        serverVersionWWW.Dispose();
        serverVersionWWW = null;

        Debug.Log("UpdateChannelType ......");
        isUpdateChannelType = true;
        // An empty channel field leaves ChannelType unchanged.
        if (!string.IsNullOrEmpty(serverVersion.mChannelType))
        {
            GamePlayerConfig_bw.ChannelType = int.Parse(serverVersion.mChannelType);
        }
        else
        {
            Debug.Log("VersionUpdate have not channelType ...");
        }

        if (isInitEndOver)
        {
            Global.Instance.ScreenTweenEnd();
        }
    }


    /// <summary>
    /// 初始化
    /// </summary>
    public void InitNew()
    {
        Debug.Log("初始化BundleManager.....");
        BundleConfig config = new BundleConfig();
        _localResourceControl = new LocalBundleControl_bw();
        // The local MD5 list is loaded first because both the copy path and the update path
        // compare against it.
        _dictLocalMD5 = _localResourceControl.InitLocalMd5List();

        //机锋也依赖于AB包，万一哪天需要弄了，就删掉ResLoaderFlag==1的判断。
        if ( GameDataLoaderConfig_bw.ResLoaderFlag == 1 && GameDataLoaderConfig_bw.DataLoaderFlag == 1)
        {
           
            // With bundles and data both off, nothing is checked or downloaded, and loading ends
            // immediately.
            Debug.Log("Res and data all load in client ......");
            _sliderVal = 1;
            isInitEndOver = true;
            Global.Instance.ScreenTweenEnd();
            return;
        }

        // The channel lookup runs alongside the version work below.
        StartCoroutine(UpdateChannelType());
        Global.Instance._isLoading = true;
        {  //比对本地外网的版本号；
            bool versionFileValid = _localResourceControl.IsExistVersion();
            Debug.Log("versionFileValid....:" + versionFileValid);
            if (versionFileValid) //如果存在版本号
            {
                string localVersionStr = _localResourceControl.GetLocalCacheVersion();
                string[] currentVersion = localVersionStr.Split('.');
                string[] lastVersion = GamePlayerConfig_bw.ClientVersion.Split('.');

                // Part 2 of each version decides between copying the packed files and going
                // straight to the server check.
                int ResVersion = int.Parse(currentVersion[2]);
                int DataVersion = int.Parse(currentVersion[3]);

                int newClientVersion = int.Parse(lastVersion[2]);
                int newDataVersion = int.Parse(lastVersion[3]);


				//允许复制的条件：最新版本的version>上次版本的version。另：为了防止小端出现一些bug，如无法复制、升级等问题，直接复制覆盖上次的版本文件

                string newVersion = string.Empty;
               
				if (ResVersion < newClientVersion && BundleConfig.MINI_CLIENT == 0)//上次版本的资源小于最新的资源，直接复制streamingAsset的
				{
                    newVersion = lastVersion[0] + "." + lastVersion[1] + "." + newClientVersion + "." + newDataVersion;
                    StartCoroutine(MoveStreamingAssetToCache(newVersion));
                }
                else  //上次版本的资源大于等于streamingasset的资源，有可能资源或者数据有变化，直接下载更新，注意数据已经做成增量的
                {
                    newVersion = lastVersion[0] + "." + lastVersion[1] + "." + currentVersion[2] + "." + currentVersion[3];
                    _localResourceControl.WriteNewVersionFile(newVersion);
                    CompareVersions();
                }
            }
            else
            {
                string versionStr = string.Empty;
                // Without a version file, a full client copies everything packed with the build,
                // while a mini client records -1 for resources and data and goes straight to the
                // server check.
                if (BundleConfig.MINI_CLIENT == 0)
                {
                    versionStr = GamePlayerConfig_bw.ClientVersion;
                }
                else
                {
                    string[] tempversion = GamePlayerConfig_bw.ClientVersion.Split('.');
                    versionStr = tempversion[0] + "." + tempversion[1] + ".-1.-1";
                }
                    
				if(BundleConfig.MINI_CLIENT == 0)
				{
					StartCoroutine(MoveStreamingAssetToCache(versionStr));
				}
				else
				{
					_localResourceControl.WriteNewVersionFile(versionStr);
					CompareVersions();
				}
            }
        }
    }

	IEnumerator MoveStreamAssetToCacheOne(string k, string v, int count)
	{
		bool n = true;
		// An entry whose cached MD5 already matches is counted as done without copying.
		if (_dictLocalMD5.ContainsKey(k))
		{
			n = false;
			string ov = _dictLocalMD5[k];
			if (ov.Equals(v))
			{
				moveAssetIndex++;
				currentMoveAssetIndex -- ;
				_sliderVal = (float)moveAssetIndex / (float)count;
				yield break;
			}
		}
		
		string name = GetAssetLoadName(k);
		
		m_textLabel.text = GameTexts_bw.InitialResource2;
		// Reads from the build's streaming assets path.
		WWW www = new WWW(BundleConfig.STEAMASSET_PATH + name);
		yield return www;
		// A failed read is logged and still counted, so the waiting loop in
		// MoveStreamingAssetToCache can finish.
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError("Client depend can't read. Error:" + www.error);
			moveAssetIndex ++ ;
			currentMoveAssetIndex -- ;
			_sliderVal = (float)moveAssetIndex / (float)count;
			yield break;
		}

		_localResourceControl.Delete(name);
		_localResourceControl.Write(www.bytes, name);

		// n is true when the asset had no MD5 entry yet; then a line is appended, otherwise the
		// existing line is replaced.
		if (n)
		{
			_localResourceControl.AppendMD5ToFile(k, v);
			_dictLocalMD5[k] = v;
		}
		else
		{
			_localResourceControl.ReplaceMd5ToFile(k, v);
			_dictLocalMD5[k] = v;
		}
		if (!k.ToString().Contains(".mp3") && !k.ToString().Contains(".ogg"))
		{
			if (www.assetBundle != null)
			{
				www.assetBundle.Unload(false);
			}
		}
		www.Dispose();
		www = null;

		moveAssetIndex ++ ;
		currentMoveAssetIndex -- ;
		// Progress on success follows a quarter sine: half the files done gives sin(π/4) ≈ 0.71.
		// The skip and error paths above set it linearly.
		float progress = (float)moveAssetIndex / (float)count;
		float radin = Mathf.PI * progress / 2;
		_sliderVal = Mathf.Sin(radin);
	}
    private IEnumerator MoveStreamingAssetToCache(string version)
    {
        Debug.Log("开始客户端复制文件:......");
        string md5Path = BundleConfig.STEAMASSET_PATH + "versionMD5.ab";
        WWW md5WWW = new WWW(md5Path);
        yield return md5WWW;
        if (!string.IsNullOrEmpty(md5WWW.error))
        {
            Debug.LogError("Client md5 file can't read. Error:" + md5WWW.error);
            yield break;
        }

        Dictionary<string, string> tmpMD5List = new Dictionary<string, string>();
        // The MD5 list packed with the build decides which files are copied.
        GetVersionMd5List(md5WWW.assetBundle, tmpMD5List);

        md5WWW.assetBundle.Unload(false);
        
        md5WWW.Dispose();
        md5WWW = null;

		m_textLabel.text = GameTexts_bw.InitialResource1;

		_sliderVal = 0;
		moveAssetIndex = 0;
		currentMoveAssetIndex=0;
        foreach (KeyValuePair<string, string> kv in tmpMD5List)
		{
			// Once currentMoveAssetIndex reaches the limit, only a one-frame pause comes before
			// each further start.
			if(currentMoveAssetIndex >= maxMoveAssetIndex)
			{
				yield return 0;
			}
            string k = kv.Key;
            string v = kv.Value;

			StartCoroutine(MoveStreamAssetToCacheOne(k, v, tmpMD5List.Count));
			currentMoveAssetIndex++;
			
		}
		// Every path through MoveStreamAssetToCacheOne raises moveAssetIndex exactly once, so this
		// wait ends when every entry has been handled.
		while(moveAssetIndex < tmpMD5List.Count)
		{
			yield return 0;
		}
        Debug.Log("开始客户端复制文件:DependFileName@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");


        string bundlePath = BundleConfig.STEAMASSET_PATH + "bundleDepend.ab";
        WWW bundleWWW = new WWW(bundlePath);
        yield return bundleWWW;
        if (!string.IsNullOrEmpty(bundleWWW.error))
        {
            Debug.LogError("Client md5 file can't read. Error:" + bundleWWW.error);
            yield break;
        }

		_localResourceControl.Delete("bundleDepend.ab");
		_localResourceControl.Write(bundleWWW.bytes, "bundleDepend.ab");
        bundleWWW.assetBundle.Unload(false);

        bundleWWW.Dispose();
        bundleWWW = null;


        // The new version is written only after all files and the dependency file have been
        // copied; the server check follows.
        _localResourceControl.WriteNewVersionFile(version);
        CompareVersions();
    }

    void Update()
    {
        // Starts the oldest queued request when idle; it stays in the queue until it completes.
        if (!_bInLoading && mResourceLoadInfos.Count > 0)
        {
            ThreadDownload(mResourceLoadInfos.First.Value);
        }

        if (_bInLoading)
        {
            int count = 0;
            foreach (var item in _threadIndownList)
            {
                count += item._cout;
            }
            // Progress is the sum of the chunks' counted assets over the full list; cached assets
            // skipped by DoThreadDownLoad are not counted.
            _sliderVal = (float)count / (float)_currentLoadInfo.assets.Count;

                if (BeThreadDownloadOver())
                {
                    if (mResourceLoadInfos != null && mResourceLoadInfos.Contains(_currentLoadInfo))
                    {
                        mResourceLoadInfos.Remove(_currentLoadInfo);
                    }

                    // The callback runs before the loading flag clears, so a DownLoad made from
                    // inside it is queued and started on a later frame.
                    if (_currentLoadInfo.callbackDel != null)
                    {
                        _currentLoadInfo.callbackDel(_currentLoadInfo.userData);
                    }

                    _bInLoading = false;
                    _currentLoadInfo = null;
                    _threadIndownList.Clear();
                    _threadIndownList = new List<ThreadDownloadInfo>();
                }
        }

    }
    /// <summary>
    /// Appends an MD5 line for an asset not yet listed, otherwise replaces its line, keeping
    /// _dictLocalMD5 in step.
    /// </summary>
    private void WriteLocalMd5File(KeyValuePair<string, string> kv)
    {
        bool n = true;
        string k = kv.Key;
        string v = kv.Value;
        if (_dictLocalMD5.ContainsKey(k))
        {
            n = false;
        }

        if (n)
        {
            _localResourceControl.AppendMD5ToFile(k, v);
            _dictLocalMD5[k] = v;
        }
        else
        {
            _localResourceControl.ReplaceMd5ToFile(k, v);
            _dictLocalMD5[k] = v;
        }
    }
    /// <summary>
    /// True when no chunk coroutine started by ThreadMoveAssetToCache is still flagged as moving.
    /// </summary>
    private bool BeThreadMoveOver()
    {
        foreach (var item in _ThreadInMoveList)
        {
            if (item._inMove)
            {
                return false;
            }
        }

        return true;
    }
    private int tempcout = 0;
    /// <summary>
    /// Alternative copy path. It splits the packed MD5 list into chunks the same way ThreadDownload
    /// does and starts one coroutine per chunk once the chunk is full. It also stores the version
    /// for OnThreadMoveEnd, which must run after it.
    /// </summary>
    private IEnumerator ThreadMoveAssetToCache(string version)
    {
        Debug.Log("开始客户端复制文件:......");
        this._version = version;
        string md5Path = BundleConfig.STEAMASSET_PATH + "versionMD5.ab";
        WWW md5WWW = new WWW(md5Path);
        yield return md5WWW;
        if (!string.IsNullOrEmpty(md5WWW.error))
        {
            Debug.LogError("Client md5 file can't read. Error:" + md5WWW.error);
            yield break;
        }

        Dictionary<string, string> tmpMD5List = new Dictionary<string, string>();
        GetVersionMd5List(md5WWW.assetBundle, tmpMD5List);

        md5WWW.assetBundle.Unload(false);
        md5WWW.Dispose();
        md5WWW = null;

        _bInMoving = true;
        int allcount = tmpMD5List.Count;
        int threadcount = 0;
        _ThreadInMoveList = new List<ThreadMoveAssetInfo>();
        List<int> assetcount = new List<int>();
        for (int i = 0; i < _ThreadCount; i++)
        {
            assetcount.Add(allcount / _ThreadCount);
        }
        int othercout = allcount % _ThreadCount;
        for (int i = 0; i < othercout; i++)
        {
            assetcount[i]++;
        }
        m_textLabel.text = GameTexts_bw.InitialResource1;
        int num = 0;
        int countIndex = 0;
        Dictionary<string, string> threaddict = new Dictionary<string,string>();
        foreach (KeyValuePair<string, string> kv in tmpMD5List)
        {
            if (countIndex >= assetcount.Count)
            {
                yield break;
            }
            // Entries fill the current chunk up to its size; then that chunk's coroutine starts
            // and the next chunk begins. Three entries give three chunks of one.
            if (num < assetcount[countIndex])
            {
                threaddict.Add(kv.Key, kv.Value);
                num++;
            }
            if (num == assetcount[countIndex])
            {
                ThreadMoveAssetInfo info = new ThreadMoveAssetInfo();
                info._totalCount = tmpMD5List.Count;
                _ThreadInMoveList.Add(info);
                StartCoroutine(DoThreadMoveAssetToCache(threaddict, countIndex));
                num = 0;
                countIndex++;
                threaddict = new Dictionary<string, string>();
            }
        }
    }

    private IEnumerator DoThreadMoveAssetToCache(Dictionary<string, string> md5Dict, int threadIndex)
    {
        // tempcout counts chunk coroutines started.
        tempcout++;
        _ThreadInMoveList[threadIndex]._inMove = true;
        if (md5Dict.Count == 0)
        {
            yield break;
        }
        foreach (KeyValuePair<string, string> kv in md5Dict)
        {
            string k = kv.Key;
            string v = kv.Value;

            // Each entry is recorded in the chunk's _fileInfo and counted even when skipped; this
            // path writes files but leaves the local MD5 file unchanged.
            _ThreadInMoveList[threadIndex]._fileInfo[k] = v;
            _ThreadInMoveList[threadIndex]._cout++;

            bool n = true;
            if (_dictLocalMD5.ContainsKey(k))
            {
                n = false;
                string ov = _dictLocalMD5[k];
                if (ov.Equals(v))
                {
                    continue;
                }               
            }
            string name = GetAssetLoadName(k);
            WWW www = new WWW(BundleConfig.STEAMASSET_PATH + name);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("Client depend can't read. Error:" + www.error);
                yield break;
            }         
            _localResourceControl.Write(www.bytes, name);
            if (!k.ToString().Contains(".mp3") && !k.ToString().Contains(".ogg"))
            {
                if (www.assetBundle != null)
                {
                    www.assetBundle.Unload(false);
                }
            }
            www.Dispose();
            www = null;

        }
        _ThreadInMoveList[threadIndex]._inMove = false;
       
    }

    private IEnumerator OnThreadMoveEnd()
    {
        // Copies the packed dependency file, clears the chunk list and writes the version stored
        // by ThreadMoveAssetToCache, then starts the server check.
        string bundlePath = BundleConfig.STEAMASSET_PATH + "bundleDepend.ab";
        WWW bundleWWW = new WWW(bundlePath);
        yield return bundleWWW;
        if (!string.IsNullOrEmpty(bundleWWW.error))
        {
            Debug.LogError("Client md5 file can't read. Error:" + bundleWWW.error);
            yield break;
        }

		_localResourceControl.Delete("bundleDepend.ab");
		_localResourceControl.Write(bundleWWW.bytes,  "bundleDepend.ab");
        bundleWWW.assetBundle.Unload(false);

        bundleWWW.Dispose();
        bundleWWW = null;

        _ThreadInMoveList.Clear();
        _localResourceControl.WriteNewVersionFile(_version);
        CompareVersions();
    }



    /// <summary>
    /// Called once a DownLoad request finishes, with the userData passed to DownLoad.
    /// </summary>
    public delegate void DownLoadCallbackDel(object userData);

    /// <summary>
    /// WWW reads of the running request, disposed by StopAllDownloads.
    /// </summary>
    public List<WWW> _wwwList = new List<WWW>();
    public float SliderVal
    {
        get
        {
            return _sliderVal;
        }
    }

    /// <summary>
    /// Progress from 0 to 1 for whichever phase is running: copying, the update check, downloads or
    /// runtime loading.
    /// </summary>
    private float _sliderVal;

    public UILabel m_textLabel;

    /// <summary>
    /// Returns progress only while a queued request is loading; during the startup phases it
    /// returns 0.
    /// </summary>
    public float GetDownLoadPercent()
    {
        if (_bInLoading)
        {
            return _sliderVal;
        }
        return 0;
    }
}
