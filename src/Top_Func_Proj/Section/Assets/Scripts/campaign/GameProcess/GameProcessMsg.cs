/*
 * Part of GameProcessMsg holding one shared message-box OK callback.
 */
using UnityEngine;

public partial class GameProcessMsg:IGameProcess_bw
{
	/// <summary>
	/// Static, so every instance shares this single callback.
	/// </summary>
	private static MessageBox.OnOK cb;
}
