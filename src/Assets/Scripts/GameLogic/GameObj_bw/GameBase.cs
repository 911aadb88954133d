/*
 * Bundles one server clock tracker with a session id. clear and UpdateBase forward to the
 * tracker's reset and its per-frame polling.
 */
using socket_struct;
using UnityEngine;

public class GameBase
{
    private SynchronousServerInfor _ServerTime = new SynchronousServerInfor();

    public void clear()
    {
        _ServerTime.ClearGame();
    }

    public void UpdateBase()
    {
        _ServerTime.UpdateServerInfor();
    }

    public SynchronousServerInfor ServerTime
    {
        get
        {
            return _ServerTime;
        }
    }

    /// <summary>
    /// Starts at INVALID_SESSION, long.MaxValue, until a session is assigned.
    /// </summary>
    private long _Session = INVALID_SESSION;
    public static readonly long INVALID_SESSION = long.MaxValue;
    public long Session
    {
        set
        {
            _Session = value;
        }
        get
        {
            return _Session;
        }
    }
}
