/*
 * Local bundle cache under one root folder. Read opens a file URL through WWW and Write creates
 * folders as needed. A version file and an md5 list of name$md5 lines sit beside the bundles. The
 * list can grow by appending or be rewritten whole with one entry replaced.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 本地资源缓存: 下载的资源包存在 BundleConfig.LOCAL_RESOURCE_PATH 下(未配置时用 Application.persistentDataPath),
/// 旁边有版本号文件和每个资源的md5列表(每行 "资源名$md5")
/// </summary>
public class LocalBundleControl_bw
{
    public const string VersionFileName = "version.txt";

    private string _Root;

    public LocalBundleControl_bw()
    {
        // The root is fixed when constructed, so a path set later is not picked up by this
        // instance.
        _Root = string.IsNullOrEmpty(BundleConfig.LOCAL_RESOURCE_PATH) ? Application.persistentDataPath : BundleConfig.LOCAL_RESOURCE_PATH;
    }

    string FullPath(string name)
    {
        return Path.Combine(_Root, name);
    }

    string Md5FilePath
    {
        get { return FullPath(BundleConfig.Md5FileName + ".txt"); }
    }

    /// <summary>
    /// 读本地缓存里的文件
    /// </summary>
    public WWW Read(string name)
    {
        return new WWW("file://" + FullPath(name));
    }

    /// <summary>
    /// 写文件到本地缓存(目录不存在则建立)
    /// </summary>
    public void Write(byte[] bytes, string name)
    {
        string path = FullPath(name);
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir))
        {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllBytes(path, bytes);
    }

    public void Delete(string name)
    {
        string path = FullPath(name);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    public bool IsExistVersion()
    {
        return File.Exists(FullPath(VersionFileName));
    }

    public string GetLocalCacheVersion()
    {
        string path = FullPath(VersionFileName);
        // A missing version file reads as empty; surrounding whitespace and line ends are trimmed.
        return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
    }

    public void WriteNewVersionFile(string version)
    {
        Write(Encoding.UTF8.GetBytes(version), VersionFileName);
    }

    /// <summary>
    /// 读本地md5列表
    /// </summary>
    public Dictionary<string, string> InitLocalMd5List()
    {
        Dictionary<string, string> md5List = new Dictionary<string, string>();
        if (File.Exists(Md5FilePath))
        {
            foreach (string line in File.ReadAllLines(Md5FilePath))
            {
                string[] kv = line.Split('$');
                // Lines that do not split into exactly two parts, such as blank lines or names
                // containing '$', are skipped; a repeated name keeps its last md5.
                if (kv.Length == 2)
                {
                    md5List[kv[0]] = kv[1];
                }
            }
        }
        return md5List;
    }

    public void AppendMD5ToFile(string name, string md5)
    {
        // Appending does not look for an existing entry, so a name may appear twice;
        // InitLocalMd5List then keeps the later line.
        Directory.CreateDirectory(_Root);
        File.AppendAllText(Md5FilePath, name + "$" + md5 + "\n");
    }

    public void ReplaceMd5ToFile(string name, string md5)
    {
        // Rewrites the whole file from the parsed list, which also drops malformed lines and
        // duplicates.
        Dictionary<string, string> md5List = InitLocalMd5List();
        md5List[name] = md5;
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<string, string> kv in md5List)
        {
            sb.Append(kv.Key).Append('$').Append(kv.Value).Append('\n');
        }
        Write(Encoding.UTF8.GetBytes(sb.ToString()), BundleConfig.Md5FileName + ".txt");
    }
}
