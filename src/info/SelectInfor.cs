/*
 * Switches between three panels by moving them on x. The chosen panel goes to x 0 and the others
 * to +1480 or -1480, all at z -15. The public string field name picks the layout: "Email" and
 * "returnz" give the same layout, "GM" gives the other, and any other value moves nothing.
 */
using UnityEngine;

public class SelectInfor : MonoBehaviour{

    public GameObject Email;
    public GameObject GM;
    public GameObject LkInfo;

    public string name;

	void Start () {	}

    void OnClick()
    {
        // In this layout, Email is at the center, GM to the right and LkInfo to the left.
        if (name == "Email") //如果需要点击的名字进去的是消息，就把消息框的位置转到看得到的地方（不考虑z轴）
        {
            Email.transform.localPosition = new Vector3(0, 0, -15);
            GM.transform.localPosition = new Vector3(1480, 0, -15);
            LkInfo.transform.localPosition = new Vector3(-1480, 0, -15);
        }
        else if (name == "GM")//如果需要点击的名字进去的是公告，就把那公告框的位置转到看得到的地方（不考虑z轴）
        {
            Email.transform.localPosition = new Vector3(1480, 0, -15);
            GM.transform.localPosition = new Vector3(0, 0, -15);
            LkInfo.transform.localPosition = new Vector3(-1480, 0, -15);
        }
        else if (name == "returnz")
        {
            Email.transform.localPosition = new Vector3(0, 0, -15);
            GM.transform.localPosition = new Vector3(1480, 0, -15);
            LkInfo.transform.localPosition = new Vector3(-1480, 0, -15);
        }
    }
}
