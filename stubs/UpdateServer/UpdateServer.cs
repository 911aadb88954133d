// Stand-in for the game's resource update server: plain HTTP on loopback (127.0.0.1) only. It serves what
// BundleDownLoadControl.InitNew and DownLoad ask for, built from a Resources folder (Publish):
//   <root>versionUpdate.xml  the version file: <version version="1.0.R.D" channelType="0" androidupdateserver="<root>"/>
//   <root>versionMD5.ab      "asset$md5" lines, one for each resource (Assets/Resources/<path>; md5 of its file)
//   <root>bundleDepend.ab    "bundle$depend..." lines: none, as each bundle here holds one whole file
//   <root>data.ab            the data tables (Data/**)
//   <root>Assets/Resources/<path without extensions>.ab   each resource's bundle (every file but Data/, ClientConfig/ and scripts)
//   <root>Assets/Resources/<path>.mp3 (.ogg)   music, as it is
// where <root> is http://127.0.0.1:<port>/source/. A bundle is a zip archive, as the engine stand-in's AssetBundle reads it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public sealed class UpdateServer : IDisposable
{
    public const string RootPath = "/source/";
    readonly TcpListener _listener;
    readonly string _resources;
    volatile Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();

    /// <summary>The paths asked for, in order.</summary>
    public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

    /// <summary>Listens on 127.0.0.1:port (0: a free port); Publish gives it something to serve.</summary>
    public UpdateServer(string resourcesFolder, int port = 0)
    {
        _resources = Path.GetFullPath(resourcesFolder);
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        new Thread(Serve) { IsBackground = true, Name = "UpdateServer" }.Start();
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;
    public string VersionUrl => "http://127.0.0.1:" + Port + RootPath + "versionUpdate.xml";

    /// <summary>Builds the files to serve from the Resources folder as it is now, under the given version (1.0.R.D).</summary>
    public void Publish(string version)
    {
        var files = new Dictionary<string, byte[]>();
        var md5 = new StringBuilder();
        var data = new List<KeyValuePair<string, byte[]>>();
        foreach (string file in Directory.EnumerateFiles(_resources, "*", SearchOption.AllDirectories))
        {
            string rel = Path.GetRelativePath(_resources, file).Replace('\\', '/');
            byte[] bytes = File.ReadAllBytes(file);
            if (rel.StartsWith("Data/")) { data.Add(new KeyValuePair<string, byte[]>(rel, bytes)); continue; }
            if (rel.StartsWith("ClientConfig/") || rel.EndsWith(".cs")) continue;   // settings stay local; scripts are not assets
            string asset = "Assets/Resources/" + rel;
            md5.Append(asset).Append('$').Append(Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant()).Append('\n');
            if (rel.EndsWith(".mp3") || rel.EndsWith(".ogg")) files[asset] = bytes;   // music is fetched as it is
            else files[asset.Split('.')[0] + ".ab"] = Zip(new KeyValuePair<string, byte[]>(rel, bytes));
        }
        files["versionMD5.ab"] = Zip(new KeyValuePair<string, byte[]>("main.txt", Encoding.UTF8.GetBytes(md5.ToString())));
        files["bundleDepend.ab"] = Zip(new KeyValuePair<string, byte[]>("main.txt", new byte[0]));
        files["data.ab"] = Zip(data.ToArray());
        files["versionUpdate.xml"] = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<version version=\"" + version
            + "\" channelType=\"0\" androidupdateserver=\"http://127.0.0.1:" + Port + RootPath + "\"/>\n");
        _files = files;
    }

    static byte[] Zip(params KeyValuePair<string, byte[]>[] entries)
    {
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var e in entries)
                using (var s = zip.CreateEntry(e.Key).Open()) s.Write(e.Value, 0, e.Value.Length);
        return ms.ToArray();
    }

    void Serve()
    {
        while (true)
        {
            TcpClient client;
            try { client = _listener.AcceptTcpClient(); }
            catch (Exception) { return; }   // stopped
            ThreadPool.QueueUserWorkItem(_ => Answer(client));
        }
    }

    // One GET a connection: "200" with the file, or "404".
    void Answer(TcpClient client)
    {
        using (client)
        using (var stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            string path = request.Length > 1 ? Uri.UnescapeDataString(request[1]) : "";
            Requests.Enqueue(path);
            byte[] body = null;
            bool found = path.StartsWith(RootPath) && _files.TryGetValue(path.Substring(RootPath.Length), out body);
            Console.WriteLine("UpdateServer: GET " + path + (found ? " 200" : " 404"));
            body ??= new byte[0];
            byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length
                + "\r\nContent-Type: application/octet-stream\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }
    }

    public void Dispose() => _listener.Stop();
}
