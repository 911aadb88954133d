/*
 * Spawns attack bullets from emitter settings looked up by id through the scene's BattleMgr.
 * AttackEmitterCreate_bw fetches the emitter and its two bullet configs, then calls
 * CreateAttackBullet_bw once for each config; that method offsets position and angle and creates
 * Number_1 or Number_2 copies through a bullet manager chosen by effect name. The last emitter and
 * the last two bullet configs are cached by id. Init must run first so _battleMgr is found;
 * DestoryAll_bw drops every reference.
 */
using UnityEngine;

public class EmitterControl
{
    PlayerPojo_bw _playerPo;

    private PlayerPojo_bw PlayerPo
    {
        get { return _playerPo; }
        set { _playerPo = value; }
    }
 
   
    BattleMgr_bw _battleMgr;
  
    /// <summary>
    /// Each slot remembers only the most recent config for its bullet position, so alternating ids
    /// cause a new lookup each time.
    /// </summary>
    BulletPojo_bw _currentBullet1;
    BulletPojo_bw _currentBullet2;
    EmitterPojo_bw _currentEmitter;

    // 子弹从地面飞出的朝向，是根据释放的方向和技能动作的朝向决定的
    float _emitterAngle = - 500f;

    // 入口
    public BulletPojo_bw GetBullet1Po_bw(int bulletId)
    {
        // Returns the cached config when the id matches; otherwise it asks BattleMgr and replaces
        // the cache.
        if (_currentBullet1 != null && _currentBullet1.Id == bulletId)
        {
            return _currentBullet1;
        }        
        _currentBullet1 = _battleMgr.GetBulletPo_bw(bulletId);            
        return _currentBullet1;
    }

    public BulletPojo_bw GetBullet2Po_bw(int bulletId)
    {
        if (_currentBullet2 != null && _currentBullet2.Id == bulletId)
        {
            return _currentBullet2;
        }
        _currentBullet2 = _battleMgr.GetBulletPo_bw(bulletId);
        return _currentBullet2;
    }
    /// <summary>
    /// After this, Init must be called again before any lookup, since _battleMgr is null.
    /// </summary>
    public void DestoryAll_bw()
    {
        if (_battleMgr != null)
        {
            _battleMgr = null;
        }
        if (_currentBullet1 != null)
        {
            _currentBullet1 = null;
        }
        if (_currentEmitter != null)
        {
            _currentEmitter = null;
        }
        if (_currentBullet2 != null)
        {
            _currentBullet2 = null;
        }
    }
    public void Init()
    {
        if (_battleMgr == null)
        {
            _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
        }
    }

    // 根据Emitter Id，获取 Emitter Po
    public EmitterPojo_bw GetEmitterPo_bw(int emitterId)
    {
        // _currentEmitter is only assigned in AttackEmitterCreate_bw, so this lookup result is not
        // cached here.
        if (_currentEmitter != null && _currentEmitter.Id == emitterId)
        {
            return _currentEmitter;
        }
        return _battleMgr.GetEmitterPo_bw(emitterId);
    }

    //创建一个攻击子弹
    void CreateAttackBullet_bw(long session,  BulletPojo_bw bulletPo, float depth, int count, int target, int type, int direction, 
        float x, float y, int level, float dmg,float addDmg, float beMoveDistance,bool attackCheck,AttackMgr_bw attackMgr,ActorObjectPojo_bw actorPo)
    {
        if (bulletPo != null)
        {
            // Direction scales the horizontal offset, so direction -1 with Offset_X 10 moves x by
            // -10.
            x = x + direction * _currentEmitter.Offset_X;
            y = y + _currentEmitter.Offset_Y;

            float angle = _currentEmitter.Offset_Angle;
            // The field starts at -500, outside this range, so the emitter's Offset_Angle is used
            // until a caller passes an angle from -90 to 90.
            if (_emitterAngle >= -90 && _emitterAngle <= 90)
            {
                angle = _emitterAngle;
            }

            // NOTE: 创建之前要填入 buff Id， Value，其他
            BufferParamsPo_bw  buffParam1 = new BufferParamsPo_bw ();
            buffParam1._effectid = bulletPo.Buff_1;
            buffParam1._bufferValue1 = bulletPo.Buff_1_1;
            buffParam1._bufferValue2 = bulletPo.Buff_1_2;
            buffParam1._bufferValue3 = bulletPo.Buff_1_3;
            buffParam1._bufferLevel = level;     

            BufferParamsPo_bw buffParam2 = new BufferParamsPo_bw();
            buffParam2._effectid = bulletPo.Buff_2;
            buffParam2._bufferValue1 = bulletPo.Buff_2_1;
            buffParam2._bufferValue2 = bulletPo.Buff_2_2;
            buffParam2._bufferValue3 = bulletPo.Buff_2_3;
            buffParam2._bufferLevel = level;     

            BufferParamsPo_bw buffParam3 = new BufferParamsPo_bw();
            buffParam3._effectid = bulletPo.Buff_3;
            buffParam3._bufferValue1 = bulletPo.Buff_3_1;
            buffParam3._bufferValue2 = bulletPo.Buff_3_2;
            buffParam3._bufferValue3 = bulletPo.Buff_3_3;
            buffParam3._bufferLevel = level;    

            // 启动时如果找不到对应的Effect的名称就去寻找我么
            if (bulletPo.Effect_Name == null || bulletPo.Effect_Name == string.Empty)
            {
                if (bulletPo.Effect_Id > 0)
                {
                    if (_battleMgr == null)
                    {
                        _battleMgr = GameObject.Find("BattleMgr").GetComponent<BattleMgr_bw>();
                    }
                    bulletPo.Effect_Name = _battleMgr.GetEffectPoById_bw(bulletPo.Effect_Id).Name;
                }
            }
              

          

            // Copies step 5 deeper or shallower in depth, with the sign chosen by the sign of
            // Offset_Down.
            int deep = -5;
            if (_currentEmitter.Offset_Down < 0)
            {
                deep = 5;
            }

            // With count 3, depth 0, angle 30 and Offset_Down 10, copies get angle and depth (30,
            // 0), (20, -5) and (10, -10).
            for (int i = 0; i < count; i++)
            {
                _battleMgr.GetBulletMgr_bw(bulletPo.Effect_Name).CreateAttackBullet_bw(bulletPo.Bullet_Type, session, target, type, PlayerPo, level, direction,
                    x, y, depth + i*deep, attackCheck, dmg, addDmg, bulletPo.Effect_Id,
                    _currentEmitter.BulletSpeed, angle, bulletPo.Life,bulletPo.StartTime, bulletPo.CheckNum,
                    bulletPo.InterTime,bulletPo.AttAreas,bulletPo.BeClear,bulletPo.EndEff,bulletPo.BeHitEff,beMoveDistance,bulletPo.Dead,
                    bulletPo.Next_Emitter, bulletPo.BeHit == 0,actorPo,bulletPo.Move_Type,
                    bulletPo.DazeTime, bulletPo.SpeedUp, buffParam1, buffParam2, buffParam3,attackMgr
                    );

                angle -= _currentEmitter.Offset_Down;
            }
        }

    }
      

    // 此处创建子弹，这种攻击是没有动作的，只有子弹特效
    public void AttackEmitterCreate_bw(long session, int target,int type, PlayerPojo_bw playerPo,int direction, int emitterId, float angle, float x, float y, float depth,
        int level,float dmg, float addDmg,float beMoveDistance,bool attackCheck,AttackMgr_bw attackMgr,ActorObjectPojo_bw actorPo)
    {
        // A non-positive id creates nothing.
        if (emitterId > 0)
        {
            _currentEmitter = GetEmitterPo_bw(emitterId);
            if (_currentEmitter != null)
            {
                _emitterAngle = angle;
                BulletPojo_bw bulletPo1 = GetBullet1Po_bw(_currentEmitter.Bullet_1);
                // PlayerPo must be set before CreateAttackBullet_bw runs, since that method passes
                // it to every bullet.
                PlayerPo = playerPo;           

                CreateAttackBullet_bw(session, bulletPo1, depth, _currentEmitter.Number_1, target, type, direction, x, y, level, dmg, addDmg,beMoveDistance,attackCheck,attackMgr,actorPo);           

                // 实例第二个投射物
                BulletPojo_bw bulletPo2 = GetBullet2Po_bw(_currentEmitter.Bullet_2);
                // The second bullet type is drawn 20 deeper than the first.
                CreateAttackBullet_bw(session, bulletPo2,depth+20, _currentEmitter.Number_2, target, type, direction, x, y, level, dmg, addDmg,beMoveDistance,attackCheck,attackMgr,actorPo);           
              
            }
          
        }
    }
}
