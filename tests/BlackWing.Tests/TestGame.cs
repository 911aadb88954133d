using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using ProtoBuf;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's one scene and the game's singletons: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the host starts it: GameMain_bw in the first level, the player loop running.
/// </summary>
static class TestGame
{
    static bool _started;

    public static void Start()
    {
        // Later calls reuse the running game instead of adding a second GameMain.
        if (_started)
        {
            // Each test begins in a fresh login level: what the last one left in the scene goes, its socket closes.
            Game.ClientNetWork.SocketClose();
            Application.LoadLevel("LoginUI");
            PlayerLoop.RunFrame();
            // Cleared so an exception from the previous test cannot fail this test's check of
            // LastException.
            typeof(PlayerLoop).GetProperty("LastException").SetValue(null, null);
            return;
        }
        _started = true;
        Resources.RootPath = ResourcesFolder();
        new GameObject("GameMain").AddComponent<GameMain_bw>();
        PlayerLoop.Run(3);
    }

    /// <summary>
    /// Puts rows into one of the loaded data tables (as its asset would hold them): each row gives
    /// column name, value pairs (a column the table lacks is added at its end); the first column (the ID) indexes the row. Returns the table.
    /// </summary>
    public static ExlData_bw SetRows(ExlData_bw table, params object[][] rows)
    {
        // All new columns are added before any row is built, so every row's array is sized after
        // the last column exists. A table with ID and Name that is given a Level pair gets Level
        // at index 2.
        foreach (var pairs in rows)
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                if (!table.FieldNameList.ContainsKey((string)pairs[i])) table.FieldNameList[(string)pairs[i]] = table.FieldNameList.Count;
        var list = new List<ExlRow_bw>();
        foreach (var pairs in rows)
        {
            var fields = new object[table.GetFieldCount()];
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                fields[table.FieldNameList[(string)pairs[i]]] = pairs[i + 1];
            list.Add(new ExlRow_bw { FieldList = fields });
        }
        table.RowList = list.ToArray();
        // The old rows' cached index is dropped before Init runs on the new rows.
        typeof(ExlData_bw).GetField("_indexList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(table, null);
        table.Init();
        return table;
    }

    /// <summary>The town's main screen (UIMainMgr_bw) under the UI root, as the town scene holds it.</summary>
    public static UIMainMgr_bw HallUI(GameObject uiRoot, GameObject disconnectParent = null)
    {
        var hall = new GameObject("MainUI");
        hall.transform.parent = uiRoot.transform;
        // Built inactive so the component starts up only at SetActive(true), after its fields are
        // set.
        hall.SetActive(false);
        var hallUI = hall.AddComponent<UIMainMgr_bw>();
        hallUI._UIRoot = uiRoot;
        hallUI._MainCamera = hall.AddComponent<Camera>();
        hallUI._UICamera = hall.AddComponent<UICamera>();
        hallUI._DisconnectParent = disconnectParent;
        hall.SetActive(true);
        return hallUI;
    }

    /// <summary>A click as NGUI sends it: only an object whose collider is on takes it.</summary>
    public static void Click(GameObject button)
    {
        Collider collider = button.GetComponent<Collider>();
        Assert.True(collider != null && collider.enabled, button.name + " takes no click");
        button.SendMessage("OnClick");
    }

    /// <summary>Copies the files of a folder, its subfolders too, into another; returns the copy.</summary>
    public static string CopyFolder(string from, string to)
    {
        foreach (string file in Directory.EnumerateFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // File.Copy does not overwrite, so copying into a folder that already holds one of the
            // files throws.
            File.Copy(file, target);
        }
        return to;
    }

    /// <summary>The game's src/Resources, wherever the tests were built to.</summary>
    static string ResourcesFolder([CallerFilePath] string thisFile = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", "..", "src", "Resources"));
    }

    /// <summary>Runs frames until the condition holds (the socket threads get a moment between frames).</summary>
    public static bool RunUntil(Func<bool> condition, int maxFrames = 300)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition()) return true;
            PlayerLoop.RunFrame();
            // Short naps come first and longer ones after 100 frames, so 300 frames sleep at most
            // 100×5 + 200×20 ms, about 4.5 s.
            Thread.Sleep(i < 100 ? 5 : 20);
        }
        // A last check after the final frame; false means the frames ran out.
        return condition();
    }
}

// The game's Resources with the given files (data, settings) put where the game reads them (data with dataLoader=1): a copy of the folder,
// the shipped one left as it is; the game's own folder is back at Dispose.
sealed class DataFiles : IDisposable
{
    readonly string _dir = Directory.CreateTempSubdirectory("bw-data").FullName, _gameResources = Resources.RootPath;

    public DataFiles(params (string path, string text)[] files)
    {
        TestGame.CopyFolder(_gameResources, _dir);
        foreach (var (path, text) in files) Write(path, Encoding.UTF8.GetBytes(text));
        Resources.RootPath = _dir;
    }

    void Write(string path, byte[] bytes)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_dir, path)));
        File.WriteAllBytes(Path.Combine(_dir, path), bytes);
    }

    public void Dispose()
    {
        Resources.RootPath = _gameResources;
        Directory.Delete(_dir, true);
    }
}

/// <summary>
/// The test's end of a loopback connection: reads and writes the frames of the README's format.
/// </summary>
sealed class LoopbackServer : IDisposable
{
    readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
    TcpClient _client;
    NetworkStream _stream;

    public LoopbackServer() { _listener.Start(); }

    /// <summary>
    /// Port 0 lets the system pick a free port, and this reads the one it chose.
    /// </summary>
    public ushort Port => (ushort)((IPEndPoint)_listener.LocalEndpoint).Port;

    NetworkStream Stream
    {
        get
        {
            if (_stream == null)
            {
                // Accepting waits for a pending connection while frames run, so the game, driven
                // by those frames, can connect first.
                TestGame.RunUntil(() => _listener.Pending());
                _client = _listener.AcceptTcpClient();
                // A read that waits over 5 s for data throws instead of hanging.
                _client.ReceiveTimeout = 5000;
                _stream = _client.GetStream();
            }
            return _stream;
        }
    }

    /// <summary>
    /// Reads one frame: its action id and the rest of it (the game runs until the frame comes). The
    /// heartbeat that Global sends every 30 s of a game is passed over unless asked for.
    /// </summary>
    public (int action, byte[] body) Read(bool skipPing = true)
    {
        while (true)
        {
            TestGame.RunUntil(() => Stream.DataAvailable);
            int length = ReadInt(Stream);
            int action = ReadInt(Stream);
            // The length counts the 4-byte action and the body, so a length of 10 leaves a 6-byte
            // body.
            byte[] body = new byte[length - 4];
            // Read may return fewer bytes than asked, so the loop repeats until the body is full.
            for (int read = 0; read < body.Length;)
                read += Stream.Read(body, read, body.Length - read);
            if (!skipPing || action != C2S_ActionEnumEnum.C2S_PING) return (action, body);
        }
    }

    public T Read<T>(int expectedAction)
    {
        var (action, body) = Read();
        if (action != expectedAction) throw new InvalidDataException("action " + action + ", not " + expectedAction);
        return Serializer.Deserialize<T>(new MemoryStream(body));
    }

    public void Send<T>(int action, T message)
    {
        var body = new MemoryStream();
        Serializer.Serialize(body, message);
        Send(action, body.ToArray());
    }

    public void Send(int action, byte[] body)
    {
        // A frame is a 4-byte length, a 4-byte action, then the body. A 3-byte body gives an
        // 11-byte frame whose length field is 7.
        var frame = new byte[8 + body.Length];
        WriteInt(frame, 0, 4 + body.Length);
        WriteInt(frame, 4, action);
        body.CopyTo(frame, 8);
        Stream.Write(frame, 0, frame.Length);
    }

    static int ReadInt(Stream s)
    {
        var b = new byte[4];
        for (int read = 0; read < 4;)
        {
            int n = s.Read(b, read, 4 - read);
            if (n <= 0) throw new EndOfStreamException();
            read += n;
        }
        // Big-endian, so bytes 00 00 01 02 read as 258.
        return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
    }

    static void WriteInt(byte[] b, int at, int v)
    {
        b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
    }

    public void Dispose()
    {
        // _client is null if no connection was ever accepted.
        _client?.Dispose();
        _listener.Stop();
    }
}
