/*
 * Shows the local role's experience progress in a slider and a percentage label. The values are
 * recalculated once at start and again whenever the level-experience event fires. Before each
 * update, the slider's full width is matched to the background's x scale.
 */
using UnityEngine;

public class ExpInfo_bw : MonoBehaviour
{
    public UISlider _ExpSlider;
    public GameObject _Background;
    public long _CurExp;
    public long _CurLevel;

    public UILabel _ExpLabel;
    private long _MaxLevel = 60;


    // Use this for initialization    
    void Start()
    {
        _ExpSlider.sliderValue = 0.01f;
        ChangeRoleLevelExp(false);
    }
    
		
	// Update is called once per frame
	void Update ()
	{
	   
	}

    void OnDisable()
    {
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= ChangeRoleLevelExp;
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt += ChangeRoleLevelExp;
        // A failed parse sets _MaxLevel to 0 instead of keeping 60, because TryParse always writes
        // its out value.
        long.TryParse(ExlField_GameConfig.GetDataByIndex(ConfigType._MaxLevel), out _MaxLevel);
    }
    
    /// <summary>
    /// 更新数据
    /// </summary>
    private void ChangeRoleLevelExp(bool lvUp)
    {
        float backlength = _Background.transform.localScale.x;
        UISlider pSlider = _ExpSlider.GetComponent<UISlider>();
        pSlider.fullSize.x =backlength;
        ExpUpdate_bw();
    }

    /// <summary>
    /// 经验变化
    /// </summary>
    void ExpUpdate_bw()
    {
        if (Game.ClientRoleInfo == null)
        {
            return;
        }

        _CurExp = Game.ClientRoleInfo.experience;
        _CurLevel = Game.ClientRoleInfo.role_level;

        int count = ExlDataMgr.Experience.GetRowCount();

        // The row whose Id equals the current level supplies the experience needed. For example,
        // 250 of 1000 gives 0.25 and "25.00%". At or above the max level the bar is full and shows
        // 100%.
        for (int i = 0; i < count; ++i)
        {
            ExlRow_bw data = ExlDataMgr.Experience.GetRowByNum(i);
            int nextLvNum = (int)data.GetRowField(ExlField_Experience.Id);

            if (_CurLevel >=_MaxLevel)//满级了
            {
               _ExpSlider.sliderValue=1;
               _ExpLabel.text="100%";
            }
            else if (data != null && _CurLevel == nextLvNum)
            {

                int requireExp = (int)data.GetRowField(ExlField_Experience.Exp);

                float percentage = (float)_CurExp / (float)requireExp;
                _ExpLabel.text = (percentage * 100).ToString("F2") + "%";
                _ExpSlider.sliderValue = percentage;
            }
        }
    }

}
