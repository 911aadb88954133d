/// <summary>
/// Stores attack parameters on top of BasePojo_bw as plain get/set properties: a float pause time
/// and a separate integer pause value, a height and width, an offset, a move distance, an emitter
/// id and a text field. No setter checks or converts its value, so a caller reads back exactly what
/// was set. Numbers are zero by default and the text is null.
/// </summary>
public class AttackPojo_bw : BasePojo_bw
{
    private float _pauseTime;
    private int _pause;
    private float _attHeight;
    private float _attWidth;
    private float _offset;//偏移
    private float _movDis;
    private int _skEmitterId;
    private string _text1;

    public int Sk_Emitters 
    {
        get
        {
            return _skEmitterId;
        }
        set
        {
            _skEmitterId = value;
        }
    }

    public string Text_1
    {
        get
        {
            return _text1;
        }
        set
        {
            _text1 = value;
        }
    }

    public float Att_Width
    {
        get
        {
            return _attWidth;
        }
        set
        {
            _attWidth = value;
        }
    }

    public float Offset
    {
        get
        {
            return _offset;
        }
        set
        {
            _offset = value;
        }
    }

    public float Mov_Dis
    {
        get
        {
            return _movDis;
        }
        set
        {
            _movDis = value;
        }
    }
    public float Pause_Time
    {
        get
        {
            return _pauseTime;
        }
        set
        {
            _pauseTime = value;
        }
    }

    public int Pause 
    {
        get
        {
            return _pause;
        }
        set
        {
            _pause = value;
        }
    }

    public float Att_Height 
    {
        get
        {
            return _attHeight;
        }
        set
        {
            _attHeight = value;
        }
    }

   
}
