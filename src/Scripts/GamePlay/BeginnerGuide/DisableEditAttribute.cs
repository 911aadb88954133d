using System;

/// <summary>
/// 标记: 该字段在检视面板里只显示不可编辑(只给编辑器看, 运行时不起作用)
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DisableEditAttribute : Attribute
{
}
