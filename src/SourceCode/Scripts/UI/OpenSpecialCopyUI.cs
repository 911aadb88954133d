/*
 * Shows a special copy's boss texture and name, and after ClickButton replays a fixed chain of
 * button clicks. Start queues the object names from a comma-separated list. Once the flag is set,
 * Update works on every 15th frame, clicks the queue's front object if it can be found, dequeues
 * it and fades this panel's widgets. After the queue empties it deactivates the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OpenSpecialCopyUI : MonoBehaviour
{
    // Boss贴图
    public UITexture bossTex;

    // 副本名
    public UILabel copyName;

    private bool _ClickBtn = false;

    private static readonly int _WaitTimeToSendClickMsg = 15;

    /// <summary>
    /// The front entry is the next object to click; it is dequeued only after a successful find, so
    /// a missing object is retried.
    /// </summary>
    private Queue<string> _LinkBtnList = new Queue<string>();
    // Use this for initialization
    void Start()
    {
        string path = "Trigger_bw100,CopyButton";
        string[] pathList = path.Split(new char[1] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string p in pathList)
        {
            _LinkBtnList.Enqueue(p);
        }
    }

    // 赋值
    public void InitData(string bossTexStr, string sceneName)
    {
        bossTex.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(bossTexStr, bossTex, true);
        bossTex.depth = 2;

        copyName.text = sceneName;
    }

    // 销毁
    void TweenColorEnd()
    {
        Destroy(this.gameObject);
    }

    // 自己隐藏
    void PanelHideSelf_bw()
    {
        UIWidget[] widgets = this.gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in widgets)
        {
            Color colorTempBegin = widget.color;
            colorTempBegin.a = 0f;
            widget.color = colorTempBegin;

            Color colorTempEnd = widget.color;
            colorTempEnd.a = 0f;

            // Both the immediate color and the tween target have alpha 0; clearing
            // callWhenFinished and eventReceiver leaves these tweens with no finish callback.
            TweenColor tweenColor = TweenColor.Begin(widget.gameObject, 0.01f, colorTempEnd);
            tweenColor.callWhenFinished = string.Empty;
            tweenColor.eventReceiver = null;
        }
    }

    // 点击按钮检查
    void ClickButton()
    {
        _ClickBtn = true;
        Game.BattleSysMgr.GuideCopy = 100;
    }

    // Update is called once per frame
    void Update()
    {
        if (!_ClickBtn)
        {
            return;
        }

        // With the click on frame 31, the first attempt runs on frame 45, then 60, 75 and so on.
        if (Time.frameCount % _WaitTimeToSendClickMsg != 0)
        {
            return;
        }

        if (_LinkBtnList.Count != 0)
        {
            string btnPath = _LinkBtnList.Peek();

            //先触发Trigger
            GameObject triggerObj = GameObject.Find(btnPath);
            if (triggerObj != null)
            {
                //这里不应该点击else会有问题，应该使用UIButtonMessage，确保下个按钮先在打开
                //点击第一个按钮，确保第二个按钮是打开的
                triggerObj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                _LinkBtnList.Dequeue();
                
                PanelHideSelf_bw();
            }
        }
        else
        {
            _ClickBtn = true;
            // Runs on the first 15th frame after the queue empties.
            this.gameObject.SetActiveRecursively(false);
        }
    }
}
