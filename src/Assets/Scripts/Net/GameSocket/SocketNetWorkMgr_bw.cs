/*
 * Runs a TCP client with one background thread per connection. That thread connects, flushes
 * frames queued while connecting, and then reads length-prefixed frames. It never calls game code:
 * messages, the connect callback and disconnect notices are queued as actions, and ProcessMsg runs
 * them on the main loop, each guarded so one exception does not stop the rest. Shared state is
 * accessed under _Lock. A generation number, bumped on every connect, close and forced disconnect,
 * lets a replaced thread recognise it is stale and drop its results instead of touching the
 * current connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// 客户端TCP网络: 连接, 收发消息帧, 在主循环里把收到的消息交给消息处理器
///
/// Frame format (every multi-byte int is big-endian):
///   [int32 length of what follows][int32 action id][body]
///   body = the protobuf-net bytes of the message; an empty message (SendNetEmptyMessage) has no body.
///   The overload SendNetMessage(action, action2, body) of the battle-room broadcasts puts the second
///   action id as a further int32 before the body: [int32 length][int32 action][int32 action2][body],
///   its body being the raw bytes it is given (UnSafeStructConverter.ToBytes of a battle struct).
/// The server sends the same frames; a received frame becomes Message_bw(action id, body).
/// </summary>
public class SocketNetWorkMgr_bw
{
    /// <summary>
    /// Upper bound for a received length field, 16 MiB. A larger value, or one under 4, ends the
    /// connection as a broken stream.
    /// </summary>
    const int MaxFrameLength = 16 * 1024 * 1024;

    readonly object _Lock = new object();
    readonly Queue<Action> _MainLoopQueue = new Queue<Action>();   // 收到的消息与状态事件, 主循环里执行
    readonly List<byte[]> _PendingFrames = new List<byte[]>();      // 连接中发出的帧, 连上后发送

    Socket _Socket;
    int _Generation;                    // 每次连接/关闭加一, 旧连接的线程事件作废
    int _SocketState = (int)ESocketState_bw.ENOT_CONNECT;
    bool _NoDelay = true;
    bool _EventProcess = true;          // 状态事件通知一次后关闭, 由SetEventProcessState(true)重新打开
    string _ServerIp = string.Empty;
    ushort _ServerPort;

    IGameProcess_bw _GameProcess;
    SocketStateHandler_bw _StateLister;

    public int SocketState
    {
        get { return _SocketState; }
    }

    public void SetGameProcessMsgHandle(IGameProcess_bw process)
    {
        _GameProcess = process;
    }

    public void RegisterNetWorkStateLister(SocketStateHandler_bw lister)
    {
        _StateLister = lister;
    }

    public void SetEventProcessState(bool state)
    {
        _EventProcess = state;
    }

    /// <summary>
    /// The setting is stored for future connections and also applied to the live socket, with
    /// errors ignored.
    /// </summary>
    public void SetSocketSendNoDeley(bool noDelay)
    {
        _NoDelay = noDelay;
        lock (_Lock)
        {
            if (_Socket != null)
            {
                try { _Socket.NoDelay = noDelay; } catch (Exception) { }
            }
        }
    }

    /// <summary>
    /// 连接服务器; 连上后在主循环里回调 callBack
    /// </summary>
    public void SocketConnect(string ip, ushort port, ConnectedHandler_bw callBack)
    {
        int gen;
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        lock (_Lock)
        {
            // Any previous socket is closed and its pending frames discarded before the new
            // generation starts. The old thread then sees a mismatched generation and exits
            // without notifying.
            CloseSocketLocked();
            gen = ++_Generation;
            _Socket = socket;
            _ServerIp = ip;
            _ServerPort = port;
            // While the state is connecting, SendFrame queues frames instead of sending them.
            _SocketState = (int)ESocketState_bw.ECONNECTING;
        }
        // The blocking connect and the receive loop run on this thread with their own socket and
        // generation, so the main thread never waits.
        Thread thread = new Thread(() => ConnectAndReceive(socket, gen, ip, port, callBack));
        thread.IsBackground = true;
        thread.Name = "SocketNetWorkMgr_bw " + ip + ":" + port;
        thread.Start();
    }

    void ConnectAndReceive(Socket socket, int gen, string ip, ushort port, ConnectedHandler_bw callBack)
    {
        try
        {
            socket.Connect(ip, port);
            socket.NoDelay = _NoDelay;
            lock (_Lock)
            {
                // If a newer connect or close happened during the blocking Connect, this socket is
                // abandoned without any notification.
                if (gen != _Generation) { socket.Close(); return; }
                _SocketState = (int)ESocketState_bw.ECONNECT_WORKING;
                // Frames queued while connecting go out first, still under the lock, so no later
                // SendFrame can overtake them.
                foreach (byte[] frame in _PendingFrames)
                    socket.Send(frame);
                _PendingFrames.Clear();
                if (callBack != null)
                    _MainLoopQueue.Enqueue(() => callBack());
            }
        }
        catch (Exception e)
        {
            Debug.Log("SocketConnect failed " + ip + ":" + port + " " + e.Message);
            // A failed connect is reported like a lost connection, which notifies only if this
            // attempt is still the current one.
            LostConnection(gen);
            return;
        }
        ReceiveLoop(socket, gen);
    }

    // 收线程: 切帧, 入队
    void ReceiveLoop(Socket socket, int gen)
    {
        byte[] head = new byte[4];
        try
        {
            while (true)
            {
                if (!ReadExact(socket, head, 4)) break;
                int length = ReadInt32BE(head, 0);
                // The length counts the action id plus the body, so 4 is the smallest valid value.
                // A length of 10 means an action id followed by 6 body bytes.
                if (length < 4 || length > MaxFrameLength)
                    throw new IOException("bad frame length " + length);
                byte[] frame = new byte[length];
                if (!ReadExact(socket, frame, length)) break;
                int action = ReadInt32BE(frame, 0);
                byte[] body = new byte[length - 4];
                Buffer.BlockCopy(frame, 4, body, 0, body.Length);
                // publiclyVisible is set to true so the transmit handlers can call GetBuffer on
                // the body.
                Message_bw msg = new Message_bw(action, new MemoryStream(body, 0, body.Length, true, true));
                lock (_Lock)
                {
                    // A thread replaced by a newer connection stops here without queuing anything
                    // further.
                    if (gen != _Generation) return;
                    _MainLoopQueue.Enqueue(() => DispatchMessage(msg));
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("Socket receive error: " + e.Message);
        }
        LostConnection(gen);
    }

    /// <summary>
    /// Receive may return fewer bytes than asked, so this loops until the count is reached. A
    /// return of 0 means the peer closed, reported as false.
    /// </summary>
    static bool ReadExact(Socket socket, byte[] buffer, int count)
    {
        int offset = 0;
        while (offset < count)
        {
            int n = socket.Receive(buffer, offset, count - offset, SocketFlags.None);
            if (n <= 0) return false;
            offset += n;
        }
        return true;
    }

    // 连接断开(非主动关闭): 状态改为断开, 主循环里通知监听者
    void LostConnection(int gen)
    {
        lock (_Lock)
        {
            // Ignored for an outdated generation, so an old connection shutting down cannot tear
            // down the current one.
            if (gen != _Generation) return;
            CloseSocketLocked();
            _SocketState = (int)ESocketState_bw.EDISCONNECT;
            _MainLoopQueue.Enqueue(() => NotifyState((int)ESocketState_bw.EDISCONNECT));
        }
    }

    void NotifyState(int state)
    {
        // Runs on the main loop. The lister gets the state along with the server ip and port saved
        // at connect time.
        if (_EventProcess && _StateLister != null)
        {
            _EventProcess = false;
            _StateLister(state, _ServerIp, _ServerPort);
        }
    }

    void DispatchMessage(Message_bw msg)
    {
        if (_GameProcess != null)
            _GameProcess.GameMessageProcess(msg);
        else
            Debug.Log("no message handler, drop message " + msg.MessageId);
    }

    /// <summary>
    /// 主循环每帧调用: 处理收到的消息与网络事件
    /// </summary>
    public void ProcessMsg()
    {
        while (true)
        {
            Action work;
            lock (_Lock)
            {
                // The lock is held only to take one action, and the action runs unlocked. Handlers
                // can therefore send or reconnect without deadlocking, and actions queued
                // meanwhile are run in the same call.
                if (_MainLoopQueue.Count == 0) return;
                work = _MainLoopQueue.Dequeue();
            }
            try
            {
                work();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    public bool SendNetMessage<T>(int action, T message)
    {
        // The protobuf body is copied to an array. A null message gives an empty body, framed the
        // same as SendNetEmptyMessage.
        return SendFrame(BuildFrame(action, null, BuildMessage_bw.PbSerialize<T>(message).ToArray()));
    }

    /// <summary>
    /// 战斗房间广播: action 之后带第二个消息号 action2, 消息体为原始字节
    /// </summary>
    public bool SendNetMessage(int action, int action2, byte[] body)
    {
        return SendFrame(BuildFrame(action, action2, body));
    }

    public bool SendNetEmptyMessage(int action)
    {
        return SendFrame(BuildFrame(action, null, null));
    }

    static byte[] BuildFrame(int action, int? action2, byte[] body)
    {
        int bodyLength = body == null ? 0 : body.Length;
        // An empty message gives a length of 4 and an 8-byte frame. With action2 and a 10-byte
        // body, the length is 18 and the frame is 22 bytes.
        int length = 4 + (action2.HasValue ? 4 : 0) + bodyLength;
        byte[] frame = new byte[4 + length];
        WriteInt32BE(frame, 0, length);
        WriteInt32BE(frame, 4, action);
        int offset = 8;
        if (action2.HasValue)
        {
            WriteInt32BE(frame, offset, action2.Value);
            offset += 4;
        }
        if (bodyLength > 0)
            Buffer.BlockCopy(body, 0, frame, offset, bodyLength);
        return frame;
    }

    bool SendFrame(byte[] frame)
    {
        int gen;
        lock (_Lock)
        {
            gen = _Generation;
            // While connecting, frames are held and reported as sent. They are flushed once
            // connected, or discarded if the connection closes first.
            if (_SocketState == (int)ESocketState_bw.ECONNECTING)
            {
                _PendingFrames.Add(frame);
                return true;
            }
            // When not connected, this returns false without changing any state.
            if (_SocketState != (int)ESocketState_bw.ECONNECT_WORKING || _Socket == null)
            {
                Debug.Log("socket not connected, message not sent");
                return false;
            }
            try
            {
                // Sending under the lock keeps whole frames from interleaving and keeps them
                // behind any flushed pending frames.
                _Socket.Send(frame);
                return true;
            }
            catch (Exception e)
            {
                Debug.Log("Socket send error: " + e.Message);
            }
        }
        // A send failure tears the connection down outside the lock. It uses the generation seen
        // at send time, so a reconnect in between is unaffected.
        LostConnection(gen);
        return false;
    }

    /// <summary>
    /// 因错误断开连接, 通知监听者
    /// </summary>
    public void DisConnectSocket(string error)
    {
        Debug.Log("DisConnectSocket: " + error);
        lock (_Lock)
        {
            // The generation is bumped first, so the receive thread's error caused by this close
            // is ignored instead of reported a second time.
            _Generation++;
            CloseSocketLocked();
            _SocketState = (int)ESocketState_bw.EDISCONNECT;
            _MainLoopQueue.Enqueue(() => NotifyState((int)ESocketState_bw.EDISCONNECT));
        }
    }

    /// <summary>
    /// 主动关闭连接 (不通知)
    /// </summary>
    public void SocketClose()
    {
        lock (_Lock)
        {
            // No event is queued, and the bumped generation silences the error the receive thread
            // gets from this close.
            _Generation++;
            CloseSocketLocked();
            _SocketState = (int)ESocketState_bw.ENOT_CONNECT;
        }
    }

    public void DestoryAll()
    {
        SocketClose();
        lock (_Lock)
        {
            // Queued messages and events are discarded and the handlers cleared, so nothing runs
            // on a later ProcessMsg.
            _MainLoopQueue.Clear();
        }
        _GameProcess = null;
        _StateLister = null;
    }

    void CloseSocketLocked()
    {
        // Pending frames belong to the connection being closed and are discarded with it.
        _PendingFrames.Clear();
        if (_Socket == null) return;
        // Shutdown and Close are each attempted with errors ignored, since the socket may already
        // be broken.
        try { _Socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
        try { _Socket.Close(); } catch (Exception) { }
        _Socket = null;
    }

    static void WriteInt32BE(byte[] buffer, int offset, int value)
    {
        // The value is written most significant byte first, so 258 becomes 00 00 01 02.
        buffer[offset] = (byte)(value >> 24);
        buffer[offset + 1] = (byte)(value >> 16);
        buffer[offset + 2] = (byte)(value >> 8);
        buffer[offset + 3] = (byte)value;
    }

    static int ReadInt32BE(byte[] buffer, int offset)
    {
        // Bytes are combined most significant first, so 00 00 01 02 reads as 258.
        return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
    }
}
