using UnityEngine;
using Mylib;

public partial class GameProcessMsg:IGameProcess_bw
{
    GameProcessHandler[] _MsgHandles;
	private static MessageBox.OnOK cb;
}
