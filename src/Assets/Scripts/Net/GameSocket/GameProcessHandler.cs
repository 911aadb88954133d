/// <summary>
/// 单个服务器消息的处理函数
/// </summary>
public delegate void GameProcessHandler(Message_bw message);
