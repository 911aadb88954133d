/*
 * On click, when the name field reads "SetSZ", takes the platform id from
 * GamePlayerConfig_bw.Platform, logs it and opens that platform's community page in the system
 * browser. Ids 1, 3, 5, 7, 8 and 11 have pages, with 7 and 11 sharing one; every other id does
 * nothing.
 */
using UnityEngine;

public class SetUI : MonoBehaviour {
    public GameObject PrefabSetSZ;
	public Transform PrefabSetParent;
    /// <summary>
    /// This field hides the inherited Object.name, so the click test compares this inspector-set
    /// string, not the GameObject's name.
    /// </summary>
    public string name;
	// Use this for initialization
	void Start () {
	
	}
    private void OnClick()
    {
        if (name == "SetSZ")
        {
            int mplatform = GamePlayerConfig_bw.Platform;
            Debug.Log("========platform = " + mplatform);
            switch (mplatform)
            {
                case 1://9game
                    Application.OpenURL("http://bbs.9game.cn/forum-221-1.html");
                    break;
                case 2:
                    break;
                case 3://百度贴吧
                    Application.OpenURL("http://tieba.baidu.com/f?ie=utf-8&kw=%E5%B7%A8%E9%BE%99%E4%B9%8B%E6%80%92%E5%AE%98%E6%96%B9");
                    break;
                case 4:
                    break;
                case 5://机锋
                    Application.OpenURL("http://bbs.gfan.com");
                    break;
                case 6:
                    break;
                case 7://魔百盒子
                    Application.OpenURL("http://bbs.punchbox.org/forum-116-1.html");
                    break;
                case 8://安智
                    Application.OpenURL("http://bbs.anzhi.com/");
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11://最魔百盒附属平台
                    Application.OpenURL("http://bbs.punchbox.org/forum-116-1.html");
                    break;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
