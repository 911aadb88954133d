/*
 * Runs a revive prompt with a countdown. Display_bw fills the labels, stores the caller's callback
 * and activates the object. Update then tracks whole seconds since the component began updating,
 * swapping and pulsing a number sprite for each new second. Once that time passes _exitTime, it
 * runs the same exit path as the exit button: it tears down the battle UI and reports 0 through
 * the callback. The OK button reports 1, so the callback is the only channel back to the caller.
 */
using System;
using UnityEngine;

public class PlayerRebornUI_bw : MonoBehaviour
{
    private int _numIndex = 0;
    private UITweenScale _uiTweenScale;
    private float _currentTime = 0;

    public UILabel _exitLab;
    public UILabel _confirmLab;
    public UILabel _rebornText;
    public UILabel _moneyText;
    public UILabel _LabelAddPro;
    public UISprite _numSprite;
    public string[] _numNames;
    /// <summary>
    /// Overwritten by the time argument of Display_bw and compared in seconds against accumulated
    /// frame time in Update.
    /// </summary>
    public float _exitTime = 5; // 退出倒计时

    private PlayerRebornUI_bw.CallbackHandler _operateHandler;
    /// <summary>
    /// Set after the timeout exit fires, so Update calls OnClickExit only once.
    /// </summary>
    private bool _Relive = false;

    /// <summary>
    /// Destroys the battle UI through BattleMgr if it is found, reports 0 to the callback, then
    /// destroys the direct-quit button found by name; each lookup is skipped when the object is
    /// missing.
    /// </summary>
    private void OnClickExit()
    {
        GameObject Direobj = GameObject.Find("BattleMgr");
        if (Direobj != null)
        {
            BattleMgr_bw script = Direobj.GetComponent<BattleMgr_bw>();
            if (script != null)
            {
                script.BattleUIAllDestory_bw();  
            }
        }
        CallbackHandler_bw(0);


        GameObject tempObj = GameObject.Find("QuitDirectBattleButton_bw");
        if (tempObj != null)
        {
            DestroyObject(tempObj);
        }
    }
    public delegate void CallbackHandler(int type);
    public void Display_bw(int addPro, int coinCount, int count, int tcount, int time, float award, CallbackHandler handler)
    {
        // UpdateTime_bw runs right away, so a time of 0 or less is clamped to 0 and calls
        // CallbackHandler_bw(0) at once, reaching whatever handler is stored at that moment.
        _exitTime = time;
        UpdateTime_bw();
        if (_rebornText != null)
        {
            string countText = null;
            // A count of exactly 3 is wrapped in color tags so it shows in red, switching back to
            // green after it; count 3 and tcount 3 give "[FF0000]3/3[00FF00]".
            if (count == 3)
            {
                countText = "[FF0000]" + count.ToString() + "/" + tcount.ToString()+"[00FF00]";
            }
            else
            {
                countText = count.ToString() + "/" + tcount.ToString();
            }
            _rebornText.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_7012),countText);
        }
        if (_moneyText != null)
        {
            _moneyText.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_7001);
        }
        if (_LabelAddPro != null)
        {
            // The #num# placeholder is replaced with the percentage, so addPro 20 shows as "20%".
            _LabelAddPro.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_8104).ToString().Replace("#num#", (addPro.ToString()+"%"));
        }
        if (_exitLab != null)
        {
            _exitLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_7005);
        }
        if (_confirmLab != null)
        {
            _confirmLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9449);
        }
        _operateHandler = handler;
        gameObject.SetActiveRecursively(true);

    }

    private void OnClickOk()
    {
        CallbackHandler_bw(1);
    }

    /// <summary>
    /// Forwards the result to the stored handler and does nothing if none has been set.
    /// </summary>
    public void CallbackHandler_bw(int type)
    {
        if (_operateHandler != null)
        {
            _operateHandler(type);
        }
    }
    
    /// <summary>
    /// Only checks the value and does not count down: a negative exit time is clamped to 0, and 0
    /// reports exit.
    /// </summary>
    public void UpdateTime_bw()
    {
        if (_exitTime < 0)
        {
            _exitTime = 0;
        }
        
        if (_exitTime == 0)
        {
            CallbackHandler_bw(0);
        }
    }


    public void DestroyAll_bw()
    {
        gameObject.SetActiveRecursively(false);
        GameObject.Destroy(gameObject);
    }

	public void Update ()
    {
        _currentTime += Time.deltaTime;
        // The body runs once per new whole second; at 2.3 s with _numIndex 1, the index becomes 2.
        if (_numIndex < Mathf.Floor(_currentTime))
        {
            _numIndex = (int)Mathf.Floor(_currentTime);

            // The index must fall inside _numNames, and an entry of "0" leaves the previous sprite
            // in place and skips the pulse.
            if (_numNames != null && _numSprite != null && _numIndex < _numNames.Length)
            {
                if (_numNames[_numIndex] != "0")
                {
                    _numSprite.spriteName = _numNames[_numIndex];
                    // The tween component is fetched once and then cached.
                    if (_uiTweenScale == null)
                    {
                        _uiTweenScale = _numSprite.GetComponent<UITweenScale>();
                    }
                    if (_uiTweenScale != null)
                    {
                        _uiTweenScale.StartTweenScale_bw();
                    }
                }
            }
        }

        // Once the accumulated time passes _exitTime, this takes the same exit as the button.
        if (_currentTime > _exitTime && _Relive == false)
        {
            OnClickExit();
            _Relive = true;
        }
	}
}
