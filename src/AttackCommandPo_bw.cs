/*
 * Carries the settings of one attack command in public fields, along with callbacks for its start
 * and end. It has no logic of its own, so each field keeps its default until a caller assigns it.
 */
using UnityEngine;



public class AttackCommandPo_bw
{
    public PlayStartCallback AttackStartHandler;
    public PlayEndCallback AttackEndHandler;

    public BufferParamsPo_bw _value1;
    public BufferParamsPo_bw _value2;
    public BufferParamsPo_bw _value3;

    public int _level;

    public bool _ifMove;            //是否移动
    public float _moveDistance;     //移动距离

    public bool _ifPause;           //是否延时等待
    public float _pauseTime;        //延时时间

    public Vector3 _direction;      //方向向量

    public string _actionName;      //动作名

    public int _emitterId;          //发射器ID

    public int _attackStatus;       //范围检测器ID

    public int _type;               //攻击类型(０：普通攻击，１：技能攻击，２：特殊攻击)

    public int _endEffectId;        //结束特效ID
    public bool _check = false;

    public delegate void PlayStartCallback(float dis,string state,Vector3 dir);
    public delegate void PlayEndCallback();

    public AttackCommandPo_bw()
    {
    }

}
