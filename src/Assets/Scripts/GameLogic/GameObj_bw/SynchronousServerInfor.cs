/*
 * Tracks an estimate of the game server's clock. The first time reply anchors server time against
 * local UTC ticks, and replies then collect five round-trip samples whose filtered average becomes
 * a network offset. Server time is the local ticks elapsed since the anchor, plus the anchored
 * server ticks, plus that offset. UpdateServerInfor must run every frame: it sends the next
 * request 5 seconds after each reply until the samples are complete.
 */
using System;
using System.Collections;
using socket_struct;
using UnityEngine;

public class SynchronousServerInfor
{   
    /// <summary>
    /// 保守计算获取线上时间，无法避免 所有方向镜像误差
    /// </summary>
    private static readonly DateTime _Time197011 = new DateTime(1970, 1, 1);
    public DateTime GetGameServerTime()
    {
        long ticks = GetServerTimeTicks();
        return new DateTime(ticks);
    }

    public void GetServerTimeHandle(S2CStructServerTimeResp msg)
    {
        SetServerTimeMills(msg.server_time);
        // Half the ticks between client_time and now, added as one delay sample.
        long delta = (DateTime.UtcNow.Ticks - msg.client_time) / 2;

        _ArrayDelta.Add(delta);
        _GetServerTimeCountRemain--;
        if( _GetServerTimeCountRemain <= 0 )
        {
            int num = 0;
            long val = 0;
            _ArrayDelta.Sort();
            // Samples below 2.5 times the median are averaged. For example, 10, 12, 14, 16 and 100
            // give a median of 14, so 100 is dropped and the average is 13.
            long median = (long)_ArrayDelta[_ArrayDelta.Count / 2];	
            for(int i = 0; i < _ArrayDelta.Count; i++)
            {
                long t = (long)_ArrayDelta[i];
                if(t - median < 1.5 * median)
                {
                    val += t;
                    ++num;
                }
            }
            // Keeps the division defined when no sample passes, which leaves the offset at 0.
            if(num == 0)
                num = 1;
            _NetWorkTicks = val / num;
            _TickTime = -1;
        }
        else
        {
            _TickTime = 5;
        }
    }

    private ArrayList _ArrayDelta = new ArrayList(5);

    private float _TickTime;
    private int _GetServerTimeCountRemain;
    private long _NetWorkTicks;

    private long _UpdateLocalTime;
    private long _ServerTicks;

    public SynchronousServerInfor()
    {
        ClearGame();
    }

    public void UpdateServerInfor()
    {
        // A negative timer means polling is off, which is the state after ClearGame. The first
        // request has to be sent by calling TransmitGetServerTime_bw directly.
        if ( _TickTime >=0 )
        {
            _TickTime -= Time.deltaTime;
            if(_TickTime <= 0)
            {
                TransmitGetServerTime_bw(  );
            }
        }
    }

    public void ClearGame()
    {
        _UpdateLocalTime = 0;
        _ServerTicks = 0;
        _NetWorkTicks = 0;
        _GetServerTimeCountRemain = 5;
        _ArrayDelta.Clear();
        _TickTime = -1;
    }

    public void SetServerTimeMills(long time)
    {
        // Only the first reply sets the anchor; later replies only add samples. Milliseconds
        // become ticks when multiplied by 10000.
        if ( _ServerTicks == 0 )
        {
            _UpdateLocalTime = DateTime.UtcNow.Ticks;
            _ServerTicks = time * 10000 + _Time197011.Ticks;
        }
    }

    public long GetServerTime1970( )
    {
        long ticks = GetServerTimeTicks();
        return ticks - _Time197011.Ticks;
    }

    public long GetServerTimeTicks( )
    {
        return   DateTime.UtcNow.Ticks - _UpdateLocalTime + _ServerTicks + _NetWorkTicks;
    }

    public DateTime GetServerChinaTime()
    {
        return GetGameServerTime().AddHours(8);
    }

    public long NetWorkDeltaMills
    {
        get
        {
            return _NetWorkTicks / 10000;
        }
    }

    public void TransmitGetServerTime_bw()
    {
        GameSendMsg.TransmitGetServerTime_bw( DateTime.UtcNow.Ticks );
    }

    public long GetClientJapanTimeMills( )
    {
        DateTime jp ;
        
        jp = new DateTime();
        jp = Convert.ToDateTime("1970-01-01 09:00:00");
        return ( DateTime.Now.Ticks - jp.Ticks ) / 10000;
    }

    public long GetClientChinaTimeMills( )
    {
        DateTime cn;
        cn = new DateTime();

        cn = Convert.ToDateTime("1970-01-01 08:00:00");

        return ( DateTime.Now.Ticks - cn.Ticks ) / 10000;
    }
}
