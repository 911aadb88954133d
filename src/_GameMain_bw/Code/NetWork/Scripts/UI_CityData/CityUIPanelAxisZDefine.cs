/*
 * Static read-only integers named for panel z-axis use. The main value defaults to 0. Start, end,
 * gap and count values are given for common panels, and start and end values for special panels.
 */
using UnityEngine;

public class CityUIPanelAxisZDefine
{
	public static readonly int Ct_UIPanel_MainPanel;

	public static readonly int Ct_UIPanel_CommonPanel_Start = -101;

	public static readonly int Ct_UIPanel_CommonPanel_End = -500;

	public static readonly int Ct_UIPanel_CommonPanel_MaxCount = -9;

	public static readonly int Ct_UIPanel_CommonPanel_Gap = -50;

	public static readonly int Ct_UIPanel_SpecialPanel_Start = -501;

	public static readonly int Ct_UIPanel_SpecialPanel_End = -639;
}
