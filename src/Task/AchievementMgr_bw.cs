/*
 * Keeps achievement data grouped by category and notifies views through events. _category comes
 * from the AchvCategory table, and _data maps category keys 1..N to detail models built from
 * AchvData rows. UpdateData with a full list rebuilds everything through Init, then Sort, then
 * RefreshView. UpdateData with one entry patches the matching model in place, then re-sorts and
 * refreshes. The parameterless Init fills the same structures from the tables alone. Sort and
 * RefreshView index _data by 1..N, so they rely on Init having created those consecutive keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using socket_struct;

public class AchvCategoryDataModel
{
    public int ID;
    public string Name;
}

public class AchievementMgr
{
    private List<AchvCategoryDataModel> _category;

    /// <summary>
    /// Keys run 1..N, one per category row. Achievements whose Category_1 falls outside that range
    /// are dropped during Init.
    /// </summary>
    private Dictionary<int, List<AchvDetailDataModuel>> _data;

    public event RefreshViewDelegate RefreshViewEvt;

    public event RefreshAPLabelDelegate RefreshAPEvt;

    public event ShowAchieveRewardDelegate ShowAchieveRewardEvt;

    public delegate void RefreshAPLabelDelegate(int AchievePoint);

    public delegate void RefreshViewDelegate(List<AchvDetailDataModuel> list);

    public delegate void ShowAchieveRewardDelegate(List<StructReward> list);

    public void UpdateData(S2CStructAchieveList ays)
    {
        if (ays != null)
        {
            Init(ays);
            Sort();
            RefreshView();
        }
    }

    private int SortByModuel(AchvDetailDataModuel moduel1 , AchvDetailDataModuel moduel2)
    {
        if (moduel1.id < moduel2.id)
        {
            return -1;
        }
        else if(moduel1.id > moduel2.id)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Each list is first ordered by id, then split into three groups: claimable, then unfinished,
    /// then claimed. For ids [1,2,3] where 1 is claimed, 2 is unfinished and 3 is claimable, the
    /// claimed id 1 moves to the end to give [2,3,1], and the claimable id 3 moves to the front.
    /// The final order is [3,2,1].
    /// </summary>
    private void Sort()
    {
        if (_data == null)
        {
            return;
        }

        // Keys are read as 1..Count, so any gap in the keys throws KeyNotFoundException.
        for (int i = 1; i <= _data.Count; i++)
        {
        //1.排序
            List<AchvDetailDataModuel> list = _data[i];
            list.Sort(SortByModuel);

            int totalCanGetRewardCount = 0;
            int count = list.Count;
            for (int j = 0; j < count; j ++ )
            {
                AchvDetailDataModuel moduel = list[j];
                if (!moduel.isFinished) continue;
                if (moduel.canGetReward && moduel.isFinished)
                {
                    // Removing at j and inserting at a position at or before j shifts only the
                    // earlier items right. The element after j stays at j+1, so the loop simply
                    // advances.
                    list.Remove(moduel);
                    list.Insert(totalCanGetRewardCount, moduel);
                    totalCanGetRewardCount++;
                }
                else if (!moduel.canGetReward && moduel.isFinished)
                {
                    list.Remove(moduel);
                    list.Insert(list.Count, moduel);
                    // The moved item now sits beyond count, so it is not revisited. The j--
                    // re-examines the element that slid into position j.
                    count--;
                    j--;
                }
            }
            _data[i] = list;
        }
    }
 
    //更新数据
    public void UpdateData(S2CStructAchieveInfo info)
    {
        // The global message is queued even when _data is null, before the early return.
        if(info.is_finished && !info.is_award_got)
        {
            Game.GuideMgr.AddGlobalMessage(info, GlobalMessageType.GetAchievement);
        }

        if (_data == null) return;

        int targetId = info.achieve_id;

        foreach (KeyValuePair<int, List<AchvDetailDataModuel>> kv in _data)
        {
            foreach (AchvDetailDataModuel mDataModuel in kv.Value)
            {
                if (mDataModuel.id == targetId)
                {
                    // Only the first progress value is used, so progress must be non-empty. The
                    // loop stops at the first model whose id matches.
                    mDataModuel.progress = info.progress[0];
                    mDataModuel.isFinished = info.is_finished;
                    mDataModuel.canGetReward = info.is_finished && !info.is_award_got;

                    LittleLoading.Close();

                    Sort();
                    RefreshView();
                    return;
                }
            }
        } 
    }

    private void RefreshView()
    {
        for (int i = 0; (i < this._category.Count); i++)
        {
            // _category and _data are both sized from the same row count, so i+1 stays a valid
            // key.
            if(RefreshViewEvt != null) RefreshViewEvt(this._data[i + 1]);
        }
    }
    
    public void Init(S2CStructAchieveList AchieveList)
    {
        #region 加载分类
        if (_category == null) _category = new List<AchvCategoryDataModel>();//分类表
        _category.Clear();
        for (int i = 0; i < ExlDataMgr.AchvCategory.GetRowCount(); i++)
        {
            ExlRow_bw item = ExlDataMgr.AchvCategory.GetRowByIndex(i + 1);
            AchvCategoryDataModel mDataModuel = new AchvCategoryDataModel();
            mDataModuel.ID = (int)item.GetRowField(ExlField_AchvCategory.ID);
            mDataModuel.Name = (string)item.GetRowField(ExlField_AchvCategory.Name);
            _category.Add(mDataModuel);
        }
        #endregion

        if (_data == null) _data = new Dictionary<int, List<AchvDetailDataModuel>>();
        _data.Clear();
        for (int i = 0; i < ExlDataMgr.AchvCategory.GetRowCount(); i++)
        {
            _data.Add(i + 1, new List<AchvDetailDataModuel>());
        }

        if (AchieveList.achieveInfo != null)
        {
            foreach (S2CStructAchieveInfo info in AchieveList.achieveInfo)
            {
                // Rows are looked up by achieve_id rather than by position. Ids with no table row
                // are skipped.
                ExlRow_bw item = ExlDataMgr.AchvData.GetRowByIndex(info.achieve_id);

                if (item != null)
                {
                    AchvDetailDataModuel mDataModuel = new AchvDetailDataModuel();
                    mDataModuel.id = (int)item.GetRowField(ExlField_AchvData.ID);
                    mDataModuel.name = (string)item.GetRowField(ExlField_AchvData.Name);
                    mDataModuel.detail = (string)item.GetRowField(ExlField_AchvData.Text);
                    mDataModuel.AchvPoint = (int)item.GetRowField(ExlField_AchvData.GetPoint);
                    mDataModuel.progTotal = (int)item.GetRowField(ExlField_AchvData.ProgressTotal);
                    mDataModuel.IconOn = (string)item.GetRowField(ExlField_AchvData.IconOn);
                    mDataModuel.IconOff = (string)item.GetRowField(ExlField_AchvData.IconOff);
                    mDataModuel.subCategory = (int)item.GetRowField(ExlField_AchvData.Category_2);
					// The field is converted through its string form, so any type whose text is an
					// integer parses correctly. Other text throws FormatException.
					mDataModuel.AwardNumber = int.Parse(item.GetRowField(ExlField_AchvData.AwardNumber).ToString());                    
					mDataModuel.isFinished = info.is_finished;
                    mDataModuel.canGetReward = !info.is_award_got && info.is_finished;
                    mDataModuel.progress = info.progress[0];
					
                    if (_data.ContainsKey((int)item.GetRowField(ExlField_AchvData.Category_1)))
                    {
                        List<AchvDetailDataModuel> temp = _data[(int)item.GetRowField(ExlField_AchvData.Category_1)];
                        temp.Add(mDataModuel);
                    }
                }
            }
        }
    }
	
	
	public void Init()
	{
		#region 加载分类
		if (_category == null) _category = new List<AchvCategoryDataModel>();//分类表
		_category.Clear();
		for (int i = 0; i < ExlDataMgr.AchvCategory.GetRowCount(); i++)
		{
			ExlRow_bw item = ExlDataMgr.AchvCategory.GetRowByIndex(i + 1);
			AchvCategoryDataModel mDataModuel = new AchvCategoryDataModel();
			mDataModuel.ID = (int)item.GetRowField(ExlField_AchvCategory.ID);
			mDataModuel.Name = (string)item.GetRowField(ExlField_AchvCategory.Name);
			_category.Add(mDataModuel);
		}
		#endregion
		
		if (_data == null) _data = new Dictionary<int, List<AchvDetailDataModuel>>();
		_data.Clear();
		for (int i = 0; i < ExlDataMgr.AchvCategory.GetRowCount(); i++)
		{			
			_data.Add(i + 1, new List<AchvDetailDataModuel>());
		}
		
				// Each row's ID is read by position and then the row is fetched by that id. Every
				// model starts finished, unclaimable and at zero progress.
				for(int i = 0; i < ExlDataMgr.AchvData.GetRowCount();i++)
				{
					int id = (int)ExlDataMgr.AchvData.GetFieldByRowAndNum(i,ExlField_AchvData.ID);
					ExlRow_bw item = ExlDataMgr.AchvData.GetRowByIndex(id);
					
					if (item != null)
					{
						AchvDetailDataModuel mDataModuel = new AchvDetailDataModuel();
						mDataModuel.id = (int)item.GetRowField(ExlField_AchvData.ID);
						mDataModuel.name = (string)item.GetRowField(ExlField_AchvData.Name);
						mDataModuel.detail = (string)item.GetRowField(ExlField_AchvData.Text);
						mDataModuel.AchvPoint = (int)item.GetRowField(ExlField_AchvData.GetPoint);
						mDataModuel.progTotal = (int)item.GetRowField(ExlField_AchvData.ProgressTotal);
						mDataModuel.IconOn = (string)item.GetRowField(ExlField_AchvData.IconOn);
						mDataModuel.IconOff = (string)item.GetRowField(ExlField_AchvData.IconOff);
						mDataModuel.subCategory = (int)item.GetRowField(ExlField_AchvData.Category_2);
						mDataModuel.AwardNumber = int.Parse(item.GetRowField(ExlField_AchvData.AwardNumber).ToString());                    
						mDataModuel.isFinished = true;
						mDataModuel.canGetReward = false;
						mDataModuel.progress = 0;
						
						if (_data.ContainsKey((int)item.GetRowField(ExlField_AchvData.Category_1)))
						{
							List<AchvDetailDataModuel> temp = _data[(int)item.GetRowField(ExlField_AchvData.Category_1)];
							temp.Add(mDataModuel);
						}
					}
				}
	}

    /// <summary>
    /// Returns the live dictionary rather than a copy, so callers see, and can change, the same
    /// lists that Sort reorders.
    /// </summary>
    public Dictionary<int, List<AchvDetailDataModuel>> Data
    {
		get
		{
			return _data;
		}
	}

	public List<AchvCategoryDataModel> category
	{
		get
		{
			return _category;
		}
	}
	
	public void RefreshAPLabel(int AchievePoint)
	{
		if(RefreshAPEvt != null) RefreshAPEvt(AchievePoint);
	}
	
	public void ShowAchieveReward(List<StructReward> list)
	{
		if(ShowAchieveRewardEvt != null) ShowAchieveRewardEvt(list);
	}
}
