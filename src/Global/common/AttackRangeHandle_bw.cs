using System.Collections.Generic;
using UnityEngine;

public class AttackRangeHandle_bw
{
	private Dictionary<int, AreaPojo_bw> _areaPoList;
	private AreaPojo_bw _currentAreaPo;
	
	public static float GetDistance_bw(Vector3 v1,Vector3 v2)
	{
		// Only x and y are used and z is ignored. For example, (0,0) to (3,4) gives 5.
		return Mathf.Sqrt((v2.x - v1.x)*(v2.x - v1.x) + (v2.y - v1.y)*(v2.y - v1.y));
	}
	
	/// Determines the judge round intersect_bw.
	/// rdir 圆心方向
	/// rcent 圆心坐标
	/// rad 类似半径
	/// angle 视角   
	/// tgetcent 目标点
	/// tgetw目标宽度
	/// tgeth目标高度
	public bool DetermineJudgeRoundIntersect_bw(int rdir, Vector3 rcent, float rad, float angle, Vector3 tgetcent, float tgetw, float tgeth)
	{
		if (rad >= 0 && tgetw >= 0 && tgeth >= 0 && angle >= 0)
		{
			float rtx = tgetcent.x + tgetw/2;
			if (rdir < 0)
			{
				rtx = tgetcent.x - tgetw/2;
			}
			if (rdir >= 0 && rcent.x < rtx || rdir < 0 && rcent.x > rtx)
			{
				float L = Mathf.Abs(rtx - rcent.x) * Mathf.Tan(Mathf.Deg2Rad * angle / 2);
				float x = Mathf.Abs(tgetcent.x - rcent.x);
				float y = Mathf.Abs(tgetcent.y - rcent.y);
				if (x <= rad/2 + tgetw/2 && y <= L + tgeth/2)
				{
					return (true);
				}
			}
		}
		return (false);
	}

	/// Determines the in attack area_bw.
	/// dir 方向
	/// cent 中心点 
	/// tget 被击点
	public bool DetermineInAttackArea_bw(int id, int dir, Vector3 cent, Vector3 tget, float tgetwidth, float tgetheight, float scale = 1f)
	{
		// An id of 0 or less, an unknown id or an unknown Area_Type yields false.
		AreaPojo_bw po = GetAttackAreaPo_bw(id);
		if (po != null)
		{
			Vector3 ctget = tget;
			// tget is the target's bottom, so it is raised by half the height to get the centre
			// the box tests expect.
			ctget.y += tgetheight/2;
			switch (po.Area_Type)
			{
                case 1:
					if (dir >= 0)
					{
						// A type 1 box starts at cent and reaches Area_Width forward, so its
						// centre moves half a width ahead. For example, width 4, dir 1 and cent.x
						// 10 give a centre of 12, spanning 10 to 14.
						cent.x += po.Area_Width / 2;
					}
					else
					{
						cent.x -= po.Area_Width / 2;
					}
                    // Positions and sizes share one scale. A negative scale makes the sizes
                    // negative, which returns false.
                    return DetermineRectangleIntersect_bw(cent*scale, (float)po.Area_Width*scale, (float)po.Area_Height*scale, ctget*scale, tgetwidth*scale, tgetheight*scale);
                case 2:
                	// The angle is in degrees and is not scaled.
                	return DetermineJudgeRoundIntersect_bw(dir, cent*scale, po.Area_Radius*scale, po.Area_Angle, 
                									ctget*scale, tgetwidth*scale, tgetheight*scale);	
                case 3:
                    // Type 3 stores half extents, so they are doubled to full sizes.
                    return DetermineRectangleIntersect_bw(cent*scale, (float)po.Area_Width*2*scale, (float)po.Area_Height*2*scale,
                    			 ctget*scale, tgetwidth*scale, tgetheight*scale);	
			}
		}
		
		
		
		
		return (false);
	}

	//Scales are judged in rectangular_bw range
	public bool DetermineInRectangle_bw(AreaPojo_bw po, int dir, Vector3 cent, Vector3 tget)
    {
        if (po != null && po.Area_Type == 1)
        {
            return DetermineInRectangle_bw(po.Area_Width, po.Area_Height, dir, cent, tget);
        }
		return (false);
	}

	public void LoadAttackAreaConfig_bw()
    {
		if (ExlDataMgr.AttackAreas != null)
        {
			if (_areaPoList == null)
            {
				_areaPoList = new Dictionary<int, AreaPojo_bw>();
			}
            // Null rows are skipped. A repeated Id throws from Dictionary.Add, and entries from
            // earlier loads are kept.
            for (int i = 0; i < ExlDataMgr.AttackAreas.GetRowCount(); i++)
            {
                ExlRow_bw eRow = ExlDataMgr.AttackAreas.GetRowByNum(i);
				if (eRow != null)
                {
                    AreaPojo_bw po = new AreaPojo_bw();
                    po.LoadConfig_bw(ExlDataMgr.AttackAreas, eRow);
					_areaPoList.Add(po.Id, po);
				}
			}
		}
	}

	/// Determines the rectangle intersect_bw.
	/// cent 自己坐标，中心点
	/// centw自己宽度
	/// centh自己高度
	/// tgetcent 目标坐标，中心点
	/// tgetw目标宽度
	/// tgeth目标高度
	public bool DetermineRectangleIntersect_bw(Vector3 cent, float centw, float centh, Vector3 tgetcent, float tgetw, float tgeth)
	{
		// Edges that touch count as intersecting.
		if (centw >= 0 && centh >= 0 && tgetw >= 0 && tgeth >= 0)
		{
			float x = Mathf.Abs(tgetcent.x - cent.x);
			float y = Mathf.Abs(tgetcent.y - cent.y);
			if (x <= centw/2 + tgetw/2 && y <= centh/2 + tgeth/2)
			{
				return (true);
			}
		}
		return (false);
	}

    //Judgment of rectangle type according to own direction
    public bool DetermineInRectangle_bw(float w, float h, int dir, Vector3 cent, Vector3 tget)
    {
		if (tget.y >= cent.y - h/2 && tget.y <= cent.y + h/2)
        {
			if (dir >= 0)
			{
				if (tget.x >= cent.x && tget.x <= cent.x + w)
				{
					return (true);
				}
			}
			else
			{
				if (tget.x <= cent.x && tget.x >= cent.x - w)
				{
					return (true);
				}
			}
		}
		return (false);
	}

    public bool DetermineInCenterRectangle_bw(AreaPojo_bw po, Vector3 cent, Vector3 tget)
    {
        if (po != null && po.Area_Type == 3)
        {
            return DetermineInCenterRectangle_bw(po.Area_Width, po.Area_Height, cent, tget);
        }
		return (false);
	}
	
	// Gets the attack area_bw po.
	private AreaPojo_bw GetAttackAreaPo_bw(int id)
	{
		if (id > 0)
		{
			// The last entry found is cached to skip the dictionary lookup.
			if (_currentAreaPo != null && _currentAreaPo.Id == id)
			{
				return (_currentAreaPo);
			}
			
			if (_areaPoList != null && _areaPoList.ContainsKey(id))
            {
                _currentAreaPo = _areaPoList[id];
				return (_currentAreaPo);
			}
		}
		return (null);
	}

	//Determine whether the target is inside a rectangle anchored at its bottom center
	//w width of the block
	//h height of the block
	//cent bottom center coordinate
	//tget target
    public static bool DetermineBottomCenterRectangle_bw(float w, float h, Vector3 cent, Vector3 tget)
    {
		if (tget.y >= cent.y && tget.y <= cent.y + h)
		{
			if (tget.x >= (cent.x - w/2)  && tget.x <= (cent.x + w/2))
			{
				return (true);
			}
		}
		return (false);
	}

	//Judging in the rectangle around a center point
	//w half width of the block
	//h half height of the block
	//cent center point
	//tget target
	public bool DetermineInCenterRectangle_bw(float w, float h, Vector3 cent, Vector3 tget)
    {
		// w and h are half extents. For example, w 2 around x 5 spans 3 to 7.
		if (tget.x >= (cent.x - w) && tget.x <= (cent.x + w))
		{
			if (tget.y >= (cent.y - h) && tget.y <= (cent.y + h))
			{
				return (true);
			}
		}
		return (false);
	}

	/// Determines the round_bw.
	/// dir Direction 1 or-1
	/// cent the center point of the fan
	/// tget targets
	public bool DetermineRound_bw(AreaPojo_bw po, float dir, Vector3 cent, Vector3 tget)
    {
        if (po != null && po.Area_Type == 2)
        {
			float tx = (tget.x - cent.x);
			float ty = (tget.y - cent.y);
            // Squared distances are compared to avoid a square root.
            if ((tx * tx + ty * ty) <= (po.Area_Radius * po.Area_Radius))
            {
                // An angle of 360 or more accepts the whole circle.
                if (po.Area_Angle >= 360)
                {
					return (true);
				}
				if (tget.y == cent.y && tx * dir >= 0)
                {
					return (true);
				}
				// Mirroring by dir lets facing -1 be measured like facing +1. For example, an
				// angle of 90 accepts ±45°, and (1,1) gives 45°, which is inside.
				tx = tx * dir;
                float tAngle = Mathf.Atan2(ty, tx) * Mathf.Rad2Deg;
                if (tAngle >= (po.Area_Angle / 2) * -1 && tAngle <= (po.Area_Angle / 2))
                {
					return (true);
				}
			}
		}
		return (false);
	}
}
