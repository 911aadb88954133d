/// <summary>
/// 消息处理器接口: 网络层在主循环里把收到的消息交给它
/// </summary>
public interface IGameProcess_bw
{
    void GameMessageProcess(Message_bw msg);
}
