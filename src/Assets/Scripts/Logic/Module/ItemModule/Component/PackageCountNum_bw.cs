/*
 * Writes current/total into the UILabel on the same object, wrapped in color markup, e.g. 12 and
 * 40 become 12/40.
 */
using UnityEngine;

public class PackageCountNum_bw : MonoBehaviour
{
	/// <summary>
	/// 格式化
	/// </summary>
    public static readonly string _StrFormat = "[FFF8E3]{0:d}/{1:d}[-]";
    /// <summary>
    /// 设置数量
    /// </summary>
    public void SetCountNum_bw(int current, int total)
    {
        UILabel lable = gameObject.GetComponent<UILabel>();
        lable.text = string.Format(_StrFormat, current, total);
    }
}
