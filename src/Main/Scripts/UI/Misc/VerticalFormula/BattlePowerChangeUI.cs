/*
 * Shows a rising battle-power popup whenever the fight capacity increases. SetBattlePower creates
 * or reuses the popup and starts its rise tween. When that tween ends, the popup sends EndTweenPos
 * to this object, which starts Update counting the number up from the old value to the new one.
 * After it reaches the target, an effect is added, the value is held for tick_time, and then the
 * popup's exit tween starts.
 */
using UnityEngine;
using System.Timers;

public class BattlePowerChangeUI : MonoBehaviour {


    ///<summary>原战力</summary>
    public int oldBattlePower = 0;

    ///<summary>现战力</summary>
    public int newBattlePower = 0;

    // 战斗力预设
    public GameObject BattlePowerprefab;

    //是否开始消失
    private bool disappear;

    // 变化的值
    private float dex = 0.0f;

    // 时间
    public float tick_time = 1.0f;

    /// <summary>
    /// Duration divisor for the count-up; it is an int, so the per-second rate is computed with
    /// integer division.
    /// </summary>
    private int time = 1;


    private UIFade fade;

    //NGUI特效
    private UISprite EndEffect;

    //计数
    private int index = 0;

    //清除
    private GameObject powerObj;

    private AchangeBattlePower changePower;

    void Start ()
    {
  
	}

    //变化停止
    private void EndTweenPos()
    {

        // Restarts the count from the old value and lets Update run the count-up.
        dex = oldBattlePower;

        disappear = true;

    }

    //数值变化
    void Update ()
    {
        if (disappear)
	    {
            // index makes the reset to the old value happen once per count-up; PowerObjState sets
            // it back to 0.
            if (index == 0)
            {
                dex = oldBattlePower;
                
                index++;
            }
            // With old 1000, new 1300 and time 1, the rate is 300 per second, so a 0.02 s frame
            // adds 6.
            dex += Time.deltaTime*((newBattlePower - oldBattlePower)/time);
            int _num = (int)dex;
            changePower.NumLab.text = _num.ToString();

            // Once the target is reached, the exact value is shown and tick_time counts down the
            // hold before exiting.
            if (dex >= newBattlePower)
            {
                oldBattlePower = newBattlePower;

                changePower.NumLab.text = newBattlePower.ToString();

                if (changePower != null && changePower.Effect == null)
                {
                    changePower.CreatEffect();
                }

                tick_time -= Time.deltaTime;

                if (tick_time <= 0)
                {
                    oldBattlePower = newBattlePower;

                    // Starts the popup's exit chain and stops the count-up.
                    changePower.TweenPos();

                    disappear = false;
                }
            }
	    }
    }
    //每次启用都会获取一次当前战力值
    public void SetOldPower()
    {
        // Takes the current fight capacity as the baseline; the cast truncates any fraction.
        oldBattlePower = (int)Game.RoleBattleData.Battle.fightCapacity;
    }

    void OnEnable()
    {
        // The handler is added only while enabled and is removed in OnDisable.
        Singleton<Game>.Instance.ChangeBattleAttrEvt += OnChangeAttr_bw;
    }

	void OnDisable()
	{
        Singleton<Game>.Instance.ChangeBattleAttrEvt -= OnChangeAttr_bw;
    }

    /// <summary> 战力值改变的时候 </summary>
    private void OnChangeAttr_bw()
    {  
        newBattlePower = (int)Game.RoleBattleData.Battle.fightCapacity;

        SetBattlePower(newBattlePower);
    }

    public void SetBattlePower(int newPower)
    {
        // Only an increase shows the popup; a drop or an unchanged value just moves the baseline.
        if (newPower > oldBattlePower && BattlePowerprefab != null)
        {
            if (powerObj == null)
            {
                powerObj = NGUITools.AddChild(gameObject, BattlePowerprefab);

                PowerObjState();
               
                changePower.TweenPosTo();
            }
            else
            {
                powerObj.SetActive(true);

                PowerObjState();

                // A reused popup restarts its rise only if it is exiting or has finished.
                // Otherwise its current chain continues and the count-up later reads the new
                // target.
                if(changePower.bol ||changePower.boldown )
               {
                   changePower.TweenPosTo();
               }

            }
        }
        else if (newPower <= oldBattlePower && BattlePowerprefab != null)
        {
            // Moves the baseline so the next rise is measured from this value.
            oldBattlePower = newBattlePower;
        }
    }



    /// <summary>
    /// 清除显示的
    /// </summary>
    private void PowerObjState()
    {
        // Resets the hold timer and the count-up reset flag, then fetches the popup's components.
        // ChangeAttr is pointed at this object so the popup's EndTweenPos callback arrives here,
        // and the label starts at the old value.
        tick_time = 1.0f;

        index = 0;

        fade = powerObj.GetComponent<UIFade>();

        changePower = powerObj.GetComponent<AchangeBattlePower>();

        changePower.ChangeAttr = gameObject;

        changePower.NumLab.text = oldBattlePower.ToString();

    }

}
