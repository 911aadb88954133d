/// <summary>
/// 网络状态监听 (socketStatus 取 ESocketState_bw 的值)
/// </summary>
public delegate void SocketStateHandler_bw(int socketStatus, string serverIp, ushort portID);
